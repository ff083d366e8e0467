// Stand-in for the AjaxControlToolkit package, which NuGet does not serve here. The page only
// needs a script manager for its UpdatePanel, so this is the framework's own ScriptManager under
// the toolkit's name; it adds nothing of the toolkit's.
namespace AjaxControlToolkit
{
    public class ToolkitScriptManager : System.Web.UI.ScriptManager
    {
    }
}
