namespace Utility.Standard.Util
{
    /// <summary>The three groups of a 10-digit phone or fax number: 999, 999, 9999.</summary>
    public class PhoneFaxForm
    {
        private readonly string number;

        public PhoneFaxForm(string number)
        {
            this.number = number.Trim();
        }

        public string getFirstNum() => number.Substring(0, 3);

        public string getSecNum() => number.Substring(3, 3);

        public string getThrdNum() => number.Substring(6);
    }
}
