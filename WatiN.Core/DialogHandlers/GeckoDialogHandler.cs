/*
 * Answers Gecko-style modal dialogs by sending an Enter key-down message to the dialog window.
 * CanHandleDialog accepts windows whose class name is "MozillaDialogClass", except those titled
 * "Authentication Required", and HandleDialog checks it before sending. ButtonWithId1Exists looks
 * for a button with control id 1 in a given window.
 */
using WatiN.Core.Native.Windows;


namespace WatiN.Core.DialogHandlers
{
	public class GeckoDialogHandler : BaseDialogHandler
	{

		public enum WMessages : int
		{
			WM_LBUTTONDOWN = 0x201, //Left mousebutton down
			WM_LBUTTONUP = 0x202,  //Left mousebutton up
			WM_LBUTTONDBLCLK = 0x203, //Left mousebutton doubleclick
			WM_RBUTTONDOWN = 0x204, //Right mousebutton down
			WM_RBUTTONUP = 0x205,   //Right mousebutton up
			WM_RBUTTONDBLCLK = 0x206, //Right mousebutton doubleclick
			WM_KEYDOWN = 0x100,     //Key down
			WM_KEYUP = 0x101,        //Key up
			BM_CLICK = 0xF5,
			WM_ACTIVATE = 0x0006,
			VK_RETURN = 0x0D

		}

		public override bool HandleDialog(Window window)
		{
			if (CanHandleDialog(window))
			{
             	 // The virtual-key code for Return goes in wParam and lParam is zero; only a
             	 // key-down is sent, with no matching key-up.
             	 NativeMethods.SendMessage(window.Hwnd,   (int)WMessages.WM_KEYDOWN, (uint) WMessages.VK_RETURN, 0);
				return true;	
			}

			return false;
		}

		protected static bool ButtonWithId1Exists(System.IntPtr windowHwnd)
		{
			WinButton button = new WinButton(1, windowHwnd);
			return button.Exists();
		}

		public override bool CanHandleDialog(Window window)
		{
			if (window.Title == "Authentication Required")
				return false;
			return (window.ClassName == "MozillaDialogClass");


		}
	}
}
