/*
 * An int-keyed Gen_User DAO that adds IsOkPasswordUser for a user and password pair, and
 * UpdatePassword for a user id. Both return bool.
 */
namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IGen_UserDao : IGenericDao<Gen_User, int>
    {
        bool IsOkPasswordUser(string user, string password);

        bool UpdatePassword(int userID, string password);
    }
}
