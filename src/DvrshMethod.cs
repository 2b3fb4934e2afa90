/*
 * Declares the managed signatures for the capture card's driver library and for one Windows memory
 * copy, with no logic beyond marshalling rules. Every driver entry point uses the cdecl
 * convention, and so do the three callback delegate types that the driver calls back through. Most
 * calls take a channel number (nChannel). StopVideoCapture and StartVideoPreview take an hVideoDSP
 * instead, and StopAudioCapture takes an hAudioDSP. Every int result goes straight back to the
 * caller unchecked.
 */
using System;
using System.Runtime.InteropServices;


namespace CHTest
{
    /// <summary>
    /// The Win32 rectangle handed to the driver's renderer.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct RECT
    {
        /// <summary>
        /// Field order and width must stay as the Win32 RECT lays them out, four 32-bit ints in
        /// this sequence, because StartVideoPreview receives the struct by reference as a raw
        /// pointer.
        /// </summary>
        public int left;
        public int top;
        public int right;
        public int bottom;
    }

    /// <summary>
    /// The binding to the capture card's driver library, dvrsh.dll.
    /// </summary>
    public class DvrshMethod
    {
        /// <summary>
        /// The driver calls these through raw function pointers, so the calling convention here
        /// must match what the driver expects. The delegate instance passed to a Register call must
        /// stay referenced for as long as the driver may call it. Otherwise the garbage collector
        /// can free it, and a later callback crashes.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void RAWSTREAM_DIRECT_CALLBACK(int channelNumber, IntPtr DataBuf, int FrameType, int width, Int32 height, IntPtr context);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void VIDEOSTATUS_CALLBACK(int channelNumber, int bStatus, IntPtr context);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void RAWAUDIO_DIRECT_CALLBACK(int channelNumber, IntPtr DataBuf, int FrameType, int size, IntPtr context);

        [DllImport("dvrsh.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetCurrSystemDevice();
        [DllImport("dvrsh.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetVideoTotalChannels();
        [DllImport("dvrsh.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetAudioTotalChannels();
        [DllImport("dvrsh.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetVideoMaxResIndex(int videoIndex);
        [DllImport("dvrsh.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetVideoMaxResWidthByIndex(int videoIndex, int resIndex);
        [DllImport("dvrsh.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetVideoMaxResHeightByIndex(int videoIndex, int resIndex);
        [DllImport("dvrsh.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetVideoMaxResFpsByIndex(int videoIndex, int resIndex);
        /// <summary>
        /// The name is a single byte passed by reference. Passing the first element of a byte array
        /// hands the driver that array's address, pinned for the call, so the name comes back as
        /// bytes that the caller must decode.
        /// </summary>
        [DllImport("dvrsh.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetVideoNameByIndex(int videoIndex, ref byte name);
        [DllImport("dvrsh.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetAudioNameByIndex(int audioIndex, ref byte name);
        [DllImport("dvrsh.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int SetMax_VideoSize(int width, int height);
        [DllImport("dvrsh.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int InitHwDSPs();
        [DllImport("dvrsh.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int DeInitHwDSPs();
        [DllImport("dvrsh.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int VideoChannelOpen(int nChannel, int videoIndex, int width, int height, int fps);
        [DllImport("dvrsh.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int StopVideoCapture(int hVideoDSP);
        [DllImport("dvrsh.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int RegisterRAWDirectCallback(int nChannel, RAWSTREAM_DIRECT_CALLBACK callback, IntPtr context);
        [DllImport("dvrsh.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int RegisterVideoStatusCallback(int nChannel, VIDEOSTATUS_CALLBACK callback, IntPtr context);
        [DllImport("dvrsh.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int StartVideoPreview(int hVideoDSP, IntPtr hWnd, ref RECT rect);
        /// <summary>
        /// The path is marshalled as a null-terminated ANSI string, so characters outside the
        /// system code page are replaced before the driver sees them.
        /// </summary>
        [DllImport("dvrsh.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern int SaveCaptureImage(int nChannel, string path);
        [DllImport("dvrsh.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int SetVideoPara(int nChannel, int BR, int CO, int SA, int HU);
        [DllImport("dvrsh.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int OpenVideoColorSetting(int nChannel);
        [DllImport("dvrsh.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AudioChannelOpen(int nChannel, int audioIndex, int bufSize);
        [DllImport("dvrsh.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int StopAudioCapture(int hAudioDSP);
        [DllImport("dvrsh.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int RegisterAudioDirectCallback(int nChannel, RAWAUDIO_DIRECT_CALLBACK callback, IntPtr context);
        [DllImport("dvrsh.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AudioOutOpen(int nChannel, IntPtr hWnd);
        [DllImport("dvrsh.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int AudioOutPlay(int nChannel);

        // Windows' own memory copy, not the driver's.
        [DllImport("kernel32.dll", EntryPoint = "RtlMoveMemory")]
        public static extern void CopyMemory(IntPtr dst, IntPtr src, UInt32 count);
    }
}
