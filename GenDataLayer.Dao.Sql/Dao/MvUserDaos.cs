using GenUtil.Dto;
using GenUtil.Dto.Enterprise;

namespace GenDataLayer.Dao
{
    /// <summary>Reads MV_USER rows.</summary>
    public interface MvUserDao
    {
        MvUserDto getMvUserDto(String userId);
    }

    /// <summary>Reads role assignments from MV_USER_ROLE.</summary>
    public interface MvUserRoleDao
    {
        List<MvUserRoleDto> getMvUserRoleDtoListByUserId(String userId);
        List<String> getMvUsersInRole(String roleName);
        List<String> getMvActiveUsersInRole(String roleName);
        List<String> getMvActiveUsersInRoleForMultiSelect(String roleName);
    }

    /// <summary>Reads login security records, single sign-on users and function grants.</summary>
    public interface MvUserSecurityDao
    {
        MvUserSecurityDto getMvUserSecurityDtoByUserId(String userId);
        Task<IReadOnlyList<PsuidUserRecord>> GetUsersByPsuidAsync(string psuid);
        bool isFunctionAssignedToUser(String userId, String functionUrl);
    }
}

namespace GenDataLayer.Dao
{
    /// <summary>Searches CUSTOMER rows for the customer search grid.</summary>
    public interface CustomerDao
    {
        int getCustomerCount(String can, String parentRin, String customerName);
        List<CustomerDto> getCustomerList(String can, String parentRin, String customerName, String sortColumn, bool descending, int start, int length);
    }
}
