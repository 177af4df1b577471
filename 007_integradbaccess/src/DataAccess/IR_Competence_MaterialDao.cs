namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IR_Competence_MaterialDao : IGenericDao<R_Competence_Material, R_Competence_Material.DomainObjectID>
    {
    }
}
