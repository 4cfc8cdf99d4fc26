/*
 * Carries only an account number, an int that reads 0 when unset.
 */
namespace Utility.Standard.Dto.Enterprise
{
    public class ActivityLogDto
    {
        public int AccountNo { get; set; }
    }
}
