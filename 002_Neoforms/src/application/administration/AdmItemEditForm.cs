using System;

namespace Neo.forms.application.administration
{
    /// <summary>
    /// Adds or renames an administration item of any type when the company is CALNEREN. The item
    /// is edited by its name, as AdmItemEditFormSimpleProjects does for the other companies.
    /// </summary>
    public class AdmItemEditForm : AdmItemEditFormSimpleProjects
    {
        public AdmItemEditForm(int? parentID, String parameterTYPE) : base(parentID, parameterTYPE)
        {
        }

        public AdmItemEditForm(int admItemID) : base(admItemID)
        {
        }
    }
}
