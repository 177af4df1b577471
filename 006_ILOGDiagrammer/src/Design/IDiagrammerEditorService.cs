/*
 * Editor host services for designers: command enablement, the active designer host, context menus
 * at x and y, UI refresh, status text and read-only state.
 */
namespace ILOG.Diagrammer.Design
{
    using System;
    using System.ComponentModel.Design;
    using System.Runtime.InteropServices;

    /// <summary>
    /// GuidAttribute fixes the interface's COM identity apart from its name.
    /// </summary>
    [Guid("0A523020-7587-11db-9C26-0050C2490048")]
    public interface IDiagrammerEditorService
    {
        bool AreCommandsEnabled { get; }

        IDesignerHost ActiveHost { get; }

        void ShowContextMenu(CommandID command, int x, int y);

        void UpdateUI();

        void SetStatusBarText(string text);

        bool IsReadOnly { get; }
    }
}
