/*
 * Finds a user's homepage links by querying on named properties through the generic DAO layer.
 * ListByUser matches on the user object itself. GetByUserByHomepageTitle first looks up the
 * homepage by type and title, then loads the link through its composite key of user ID and
 * homepage ID.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using integradbaccess.Core;
using integradbaccess.Domain;
using integradbaccess.util;

namespace integradbaccess.DataAccess
{
    public class R_Gen_User_HomepageDao : GenericDao<R_Gen_User_Homepage, R_Gen_User_Homepage.DomainObjectID>, IR_Gen_User_HomepageDao
    {
        #region Public Instance Methods

        //ListByUser
        public List<R_Gen_User_Homepage> ListByUser(Gen_User user)
        {
            // The key "User" names the property to match, so the filter compares against the
            // related user object.
            Dictionary<string, object> properties = new Dictionary<string, object>();
            properties.Add("User", user);
            return new R_Gen_User_HomepageDao().ListByProperties(properties);
        } //ListByUser

        //GetByUserByHomepageTitle
        public R_Gen_User_Homepage GetByUserByHomepageTitle(Gen_User user, string HomepageTitle)
        {
            R_Gen_User_Homepage result = null;
            Dictionary<string, object> properties = new Dictionary<string, object>();
            // Only homepages of type 'W' with exactly this title qualify, and when several match,
            // the first in list order is used.
            properties.Add("Type", 'W');
            properties.Add("Title", HomepageTitle);

            List<Gen_Homepage> lHomepage = new Gen_HomepageDao().ListByProperties(properties);
            if (lHomepage.Count > 0)
            {
                Gen_Homepage hp = lHomepage[0];
                result = new R_Gen_User_HomepageDao().Load(new R_Gen_User_Homepage.DomainObjectID(user.ID, hp.ID));
            }
            // Null when no homepage matches; user.ID is read only after a match, so a null user
            // fails only in that case.
            return result;
        }//GetByUserByHomepageTitle

        #endregion
    } //R_Gen_User_HomepageDao
}
