/*
 * Forwards a user name lookup to the data layer and returns its user list unchanged.
 */
using System.Collections.Generic;

namespace BLL
{
    public class Userlogic
    {
        public List<Model.User> Get_User(string sUserName)
        {

            DAL.UserAccess access = new DAL.UserAccess();
            return access.Get_User(sUserName);

        }
    }
}
