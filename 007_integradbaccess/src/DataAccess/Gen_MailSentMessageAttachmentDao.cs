/*
 * Int-keyed data access for Gen_MailSentMessageAttachment, taking all its behaviour from
 * GenericDao.
 */
using integradbaccess.Core;
using integradbaccess.Domain;
namespace integradbaccess.DataAccess
{
    public class Gen_MailSentMessageAttachmentDao : GenericDao<Gen_MailSentMessageAttachment, int>,IGen_MailSentMessageAttachmentDao
    {
    }
}
