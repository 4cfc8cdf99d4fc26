/*
 * Holds three kinds of user record as plain settable properties with no checks: the profile, the
 * role assignments and the security record. All three carry UserId, WorkstationId, OfficeId and
 * the CreateTs, CreateUserid, LastUpdTs and LastUpdUserid audit columns, so a row of each kind can
 * be matched on UserId. DateTime and int properties are not nullable, so an unset one reads as
 * default(DateTime) or 0, never null.
 */
namespace GenUtil.Dto.Enterprise
{
    /// <summary>One MV_USER row.</summary>
    public class MvUserDto
    {
        public String AddrLine1 { get; set; }
        public String AddrLine2 { get; set; }
        public String City { get; set; }
        public String CntyCd { get; set; }
        public String Cnty { get; set; }
        public String Country { get; set; }
        public DateTime CreateTs { get; set; }
        public String CreateUserid { get; set; }
        public String DefaultPrinter { get; set; }
        public String Jur { get; set; }
        public DateTime LastUpdTs { get; set; }
        public String LastUpdUserid { get; set; }
        public String PostCd { get; set; }
        public DateTime UserBeginDt { get; set; }
        public String UserEmail { get; set; }
        public DateTime UserEndDt { get; set; }
        public String UserId { get; set; }
        public String UserName { get; set; }
        public String UserPrefer { get; set; }
        /// <summary>
        /// Status and flag fields such as UserStatusInd, IsFirstLoginInd and UserExistsF are
        /// String, so the type enforces no set of values.
        /// </summary>
        public String UserStatusInd { get; set; }
        public DateTime UserStatusTs { get; set; }
        public String UserType { get; set; }
        public String WorkstationId { get; set; }
        public String UserLanguagePreference { get; set; }
        /// <summary>
        /// LoginAttemptCount and AccountNo are int and read 0 when not set.
        /// </summary>
        public int LoginAttemptCount { get; set; }
        public String ReportingServiceId { get; set; }
        public String MainframeUserId { get; set; }
        public String OfficeId { get; set; }
        public String IsFirstLoginInd { get; set; }
        public int AccountNo { get; set; }
        public String UserExistsF { get; set; }
        public String PermitIssue { get; set; }
        public String DefaultLocation { get; set; }
        public String User_Profile_Image { get; set; }
    }

    /// <summary>One MV_USER_ROLE row: a role assigned to a user from an effective date.</summary>
    public class MvUserRoleDto
    {
        public DateTime CdEffDt { get; set; }
        public DateTime CreateTs { get; set; }
        public String CreateUserid { get; set; }
        public DateTime LastUpdTs { get; set; }
        public String LastUpdUserid { get; set; }
        public String LocId { get; set; }
        /// <summary>
        /// RoleId is an int, while LocId is a string, the same type as CdLocationDto.LocId.
        /// </summary>
        public int RoleId { get; set; }
        public String UserId { get; set; }
        public String WorkstationId { get; set; }
        public String OfficeId { get; set; }
    }

    /// <summary>One MV_USER_SECURITY row with its credentials in clear text.</summary>
    public class MvUserSecurityDto
    {
        public DateTime CreateTs { get; set; }
        public String CreateUserid { get; set; }
        public DateTime LastUpdTs { get; set; }
        public String LastUpdUserid { get; set; }
        /// <summary>
        /// PasswordEffTs and PasswordExpDt are plain DateTime values; nothing here compares them.
        /// </summary>
        public DateTime PasswordEffTs { get; set; }
        public DateTime PasswordExpDt { get; set; }
        public String PasswordResetReqF { get; set; }
        public String UserId { get; set; }
        public String UserPassword { get; set; }
        public String UserSecretAnswer { get; set; }
        public String UserSecretQuestion { get; set; }
        public String WorkstationId { get; set; }
        public String OfficeId { get; set; }
    }
}
