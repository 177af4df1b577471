/*
 * Looks up the default homepage of a given one-character type by asking the inherited
 * ListByProperties for rows flagged IsDefaultPage whose Type matches. The desk lookup runs the
 * same query with the type fixed to 'D'.
 */
using System.Collections.Generic;
using integradbaccess.Domain;
using integradbaccess.Core;

namespace integradbaccess.DataAccess 
{
	public class Gen_HomepageDao : GenericDao<Gen_Homepage, int>, IGen_HomepageDao 
    {
        public Gen_Homepage LoadDefaultDeskHomepage()
        {
            Dictionary<string, object> D = new Dictionary<string, object>();
            D.Add("IsDefaultPage", true);
            D.Add("Type", 'D');
            List<Gen_Homepage> homepages = new Gen_HomepageDao().ListByProperties(D);
            if (homepages.Count > 0)
                return homepages[0];
            return null;
        }
        public Gen_Homepage LoadDefaultHomepageByType(char Type)
        {
            Dictionary<string, object> D = new Dictionary<string, object>();
            D.Add("IsDefaultPage", true);
            D.Add("Type", Type);
            List<Gen_Homepage> homepages = new Gen_HomepageDao().ListByProperties(D);
            // Several rows can match. Only the first one in list order is returned, and null is
            // returned when nothing matches.
            if (homepages.Count > 0)
                return homepages[0];
            return null;
        }
	}
}
