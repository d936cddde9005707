/*
 * Turns a low-level user32 keyboard hook into two .NET events, KeyDown and KeyUp. Adding a handler
 * to either event installs the hook if none is installed yet, and the hook is removed only once
 * both events have no handlers. For each key message, the hook callback reads the virtual key code
 * from the native struct and raises the matching event with a null sender. If a handler sets
 * Handled, the key is blocked from going any further.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ShareCapture.GlobalHooks
{
  /// <summary>
  /// Global keyboard events from a low-level keyboard hook of user32. The hook is installed
  /// when the first handler is added and removed with the last one.
  /// </summary>
  public static class HookManager
  {
    private const int WH_KEYBOARD_LL = 13;
    private const int WM_KEYDOWN = 0x100;
    private const int WM_KEYUP = 0x101;
    /// <summary>
    /// The SYS variants arrive for keys pressed while Alt is held, so they are mapped to the same
    /// two events as the plain messages.
    /// </summary>
    private const int WM_SYSKEYDOWN = 0x104;
    private const int WM_SYSKEYUP = 0x105;

    private delegate IntPtr HookProc(int nCode, IntPtr wParam, IntPtr lParam);

    /// <summary>
    /// Sequential layout matches the native field order, so PtrToStructure can copy it from lParam;
    /// only VirtualKeyCode is read.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    private struct KeyboardHookStruct
    {
      public int VirtualKeyCode;
      public int ScanCode;
      public int Flags;
      public int Time;
      public IntPtr ExtraInfo;
    }

    [DllImport("user32.dll")]
    private static extern IntPtr SetWindowsHookEx(int idHook, HookProc lpfn, IntPtr hMod, int dwThreadId);

    [DllImport("user32.dll")]
    private static extern bool UnhookWindowsHookEx(IntPtr idHook);

    [DllImport("user32.dll")]
    private static extern IntPtr CallNextHookEx(IntPtr idHook, int nCode, IntPtr wParam, IntPtr lParam);

    // Kept in a field so the collector does not take the delegate the hook still calls.
    private static HookProc s_KeyboardDelegate;
    /// <summary>
    /// Zero means no hook is installed; the install and removal paths both test it.
    /// </summary>
    private static IntPtr s_KeyboardHookHandle = IntPtr.Zero;
    private static KeyEventHandler s_KeyDown;
    private static KeyEventHandler s_KeyUp;

    public static event KeyEventHandler KeyDown
    {
      add { EnsureSubscribedToGlobalKeyboardEvents(); s_KeyDown += value; }
      // The hook is removed only when this was the last handler of both events.
      remove { s_KeyDown -= value; TryUnsubscribeFromGlobalKeyboardEvents(); }
    }

    public static event KeyEventHandler KeyUp
    {
      add { EnsureSubscribedToGlobalKeyboardEvents(); s_KeyUp += value; }
      remove { s_KeyUp -= value; TryUnsubscribeFromGlobalKeyboardEvents(); }
    }

    /// <summary>
    /// A negative nCode is passed straight to the next hook without being looked at.
    /// </summary>
    private static IntPtr KeyboardHookProc(int nCode, IntPtr wParam, IntPtr lParam)
    {
      if (nCode >= 0)
      {
        KeyboardHookStruct data = (KeyboardHookStruct)Marshal.PtrToStructure(lParam, typeof(KeyboardHookStruct));
        // Only the bare key code is used, so modifiers are not in KeyData, and Ctrl+Print Screen
        // arrives as two separate key-down events.
        KeyEventArgs e = new KeyEventArgs((Keys)data.VirtualKeyCode);
        int message = wParam.ToInt32();

        if ((message == WM_KEYDOWN || message == WM_SYSKEYDOWN) && s_KeyDown != null)
          s_KeyDown(null, e);
        if ((message == WM_KEYUP || message == WM_SYSKEYUP) && s_KeyUp != null)
          s_KeyUp(null, e);

        // A handled key goes no further
        if (e.Handled)
          return new IntPtr(-1);
      }
      return CallNextHookEx(s_KeyboardHookHandle, nCode, wParam, lParam);
    }

    private static void EnsureSubscribedToGlobalKeyboardEvents()
    {
      if (s_KeyboardHookHandle != IntPtr.Zero)
        return;
      s_KeyboardDelegate = KeyboardHookProc;
      // Thread id 0 hooks every thread on the desktop; hMod is the first module of this assembly.
      s_KeyboardHookHandle = SetWindowsHookEx(WH_KEYBOARD_LL, s_KeyboardDelegate,
        Marshal.GetHINSTANCE(Assembly.GetExecutingAssembly().GetModules()[0]), 0);
    }

    private static void TryUnsubscribeFromGlobalKeyboardEvents()
    {
      // Removing a handler from one event while the other still has handlers keeps the hook
      // installed.
      if (s_KeyDown != null || s_KeyUp != null || s_KeyboardHookHandle == IntPtr.Zero)
        return;
      UnhookWindowsHookEx(s_KeyboardHookHandle);
      s_KeyboardHookHandle = IntPtr.Zero;
      s_KeyboardDelegate = null;
    }
  }
}
