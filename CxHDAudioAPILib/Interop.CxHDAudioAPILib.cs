/*
 * Declares a COM dispatch event interface through which master volume changes and mute state reach
 * a .NET sink, each call carrying a string context.
 */
namespace CxHDAudioAPILib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable), Guid("F06050C5-13F1-49F6-ABF6-B95D57774238"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _ICxHDMasterVolumeControlEvents
    {
        /// <summary>
        /// Dispatch callers invoke these methods by DispId number, not by name, so each value must
        /// match the event source's dispatch IDs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void OnVolumeChanged(double newValue, [MarshalAs(UnmanagedType.BStr)] string context);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void OnMuted(int bValue, [MarshalAs(UnmanagedType.BStr)] string context);
    }
}
