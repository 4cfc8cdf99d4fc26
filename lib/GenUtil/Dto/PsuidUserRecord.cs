namespace GenUtil.Dto
{
    /// <summary>A single sign-on user found by SSO_OID, one record per role the user holds.</summary>
    public class PsuidUserRecord
    {
        public string UserId { get; set; }
        public string UserStatusInd { get; set; }
        public string SsoOid { get; set; }
        public string AccountNbr { get; set; }
        public string RoleName { get; set; }
    }
}
