/*
 * Exposes the native browser behind a Gecko-hosted browser object.
 */
using System.Windows.Forms;
using WatiN.Core.DialogHandlers;
using WatiN.Core.Native;

namespace WatiN.Core
{
    public interface IGCWB
    {
        INativeBrowser NativeBrowser { get; }

    }
}
