namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IGen_MailSentMessageAttachmentDao : IGenericDao<Gen_MailSentMessageAttachment, int>
    {
    }
}
