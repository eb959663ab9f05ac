/*
 * Bridges managed code and native snapshot, virtual disk, Hyper-V, VSS and cluster interfaces by
 * moving strings and native structures across the interop boundary. StringMarshaler copies strings
 * into and out of COM task memory, and AutoManagedNativeString ties one such copy to a Dispose
 * call. Each ICustomMarshaler class is handed out as a single shared instance by GetInstance, and
 * most route native data they are asked to clean up to a Module1 routine chosen by the pointer's
 * struct type. The connection classes open their native interface in the constructor and drop it
 * in Dispose. COMError.CHECK_HRESULT turns a nonzero status code into a COMException.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.CustomMarshalers;
using System.Security;
using GaldaLor.SnapManager;
using SnapMgrHelper;
using System.Xml.Serialization;
using System.Data.SqlClient;
namespace SnapMgrAdaptor
{
    #region AdapterHelpers

    /// <summary>
    /// Static string helpers in two pairs: each ManagedToNative method allocates with CoTaskMem,
    /// and the matching CleanUp method frees with FreeCoTaskMem, so a pointer from one must go back
    /// through its partner exactly once.
    /// </summary>
    public class StringMarshaler
    {
        /// <summary>
        /// Produces a null-terminated UTF-16 copy; a null argument yields a null pointer, which
        /// CleanUpNativeComString accepts and skips.
        /// </summary>
        public static unsafe char* ManagedToNativeComString(String strCLR)
        {
            if (strCLR != null)
            {
                // StringToCoTaskMemUni allocates (length + 1) two-byte units, so a three-character
                // path such as C:\ takes 8 bytes including the terminator.
                IntPtr r = Marshal.StringToCoTaskMemUni(strCLR);
                return (char*)(r.ToPointer());
            }
            else
                return null;
        }

        /// <summary>
        /// Same contract as the UTF-16 version, but one byte per character; a null argument again
        /// yields a null pointer.
        /// </summary>
        public static unsafe byte* ManagedToNativeAnsiString(String strCLR)
        {
            if (strCLR != null)
            {
                // Conversion goes through the system ANSI code page, so characters that page
                // cannot represent do not come back unchanged when read with
                // NativeToManagedString.
                IntPtr r = Marshal.StringToCoTaskMemAnsi(strCLR);
                return (byte*)(r.ToPointer());
            }
            else
                return null;
        }

        /// <summary>
        /// Frees a pointer from ManagedToNativeComString; a null pointer is ignored, so results of
        /// null inputs can be passed straight back without a check.
        /// </summary>
        public static unsafe void CleanUpNativeComString(char* strNative)
        {
            if (strNative != null)
            {
                Marshal.FreeCoTaskMem((IntPtr)(strNative));
            }
        }
        /// <summary>
        /// Counterpart for ManagedToNativeAnsiString; both cleanups call FreeCoTaskMem because both
        /// allocations came from CoTaskMem.
        /// </summary>
        public static unsafe void CleanUpNativeAnsiString(byte* strNative)
        {
            if (strNative != null)
            {
                Marshal.FreeCoTaskMem((IntPtr)(strNative));
            }
        }
        /// <summary>
        /// Reads a zero-terminated ANSI buffer; the result is null for a null pointer, the text up
        /// to the first zero byte on success, or an empty string if the read throws.
        /// </summary>
        public static unsafe String NativeToManagedString(byte* strNative)
        {
            String strCLR = null;
            Exception objException = null;

            // Presetting Empty is what the catch path ends up returning, which lets callers tell a
            // null pointer (null result) from a failed read (empty result).
            strCLR = String.Empty;

            try
            {
                if (strNative == null)
                    return null;

                // PtrToStringAnsi stops at the first zero byte, so the buffer must carry a
                // terminator.
                strCLR = Marshal.PtrToStringAnsi((IntPtr)strNative);
            }
            catch (Exception e)
            {
                // The exception is only written to the console and is not rethrown, so the caller
                // sees an empty string rather than an error.
                objException = e;
                Console.WriteLine(objException.Message);
            }

            return strCLR;
        }

        /// <summary>
        /// Reads exactly iCount bytes rather than stopping at a terminator, e.g. bytes A, B, 0, C
        /// with iCount 4 give a four-character string with an embedded null; a negative iCount
        /// makes PtrToStringAnsi throw, which ends in an empty string.
        /// </summary>
        public static unsafe String NativeToManagedString(sbyte* strNative, int iCount)
        {
            String strCLR = null;
            Exception objException = null;

            strCLR = String.Empty;

            try
            {
                if (strNative == null)
                    return null;

                // The count fixes the length, so the buffer need not be zero-terminated but must
                // hold at least iCount readable bytes.
                strCLR = Marshal.PtrToStringAnsi((IntPtr)strNative, iCount);
            }
            catch (Exception e)
            {
                objException = e;
                Console.WriteLine(objException.Message);
            }

            return strCLR;
        }

        /// <summary>
        /// Same behaviour as the byte* overload, taking signed bytes so it matches native char
        /// buffers.
        /// </summary>
        public static unsafe String NativeToManagedString(sbyte* strNative)
        {
            String strCLR = null;
            Exception objException = null;

            strCLR = String.Empty;

            try
            {
                if (strNative == null)
                    return null;

                strCLR = Marshal.PtrToStringAnsi((IntPtr)strNative);
            }
            catch (Exception e)
            {
                objException = e;
                Console.WriteLine(objException.Message);
            }

            return strCLR;
        }


        /// <summary>
        /// Reads a zero-terminated UTF-16 buffer with the same null, success and empty-on-failure
        /// outcomes as the ANSI overloads.
        /// </summary>
        public static unsafe String NativeToManagedString(char* strNative)
        {
            String strCLR = null;
            Exception objException = null;

            strCLR = String.Empty;

            try
            {
                if (strNative == null)
                    return null;

                strCLR = Marshal.PtrToStringUni((IntPtr)strNative);
            }
            catch (Exception e)
            {
                objException = e;
                Console.WriteLine(objException.Message);
            }
            return strCLR;
        }

        /// <summary>
        /// Reads the text the same way as the char* overload, up to the first null character; the
        /// BSTR length prefix is not consulted, so a BSTR with an embedded null comes back cut at
        /// that character.
        /// </summary>
        public static unsafe String NativeBSTRToManagedString(char* strNative)
        {
            String strCLR = null;
            Exception objException = null;

            strCLR = String.Empty;

            try
            {
                if (strNative == null)
                    return null;

                strCLR = Marshal.PtrToStringUni((IntPtr)strNative);
            }
            catch (Exception e)
            {
                objException = e;
                Console.WriteLine(objException.Message);
            }
            return strCLR;
        }
    }

    /// <summary>
    /// Owns one UTF-16 COM copy of a string for a using block: the constructor allocates it and
    /// Dispose releases it, so wszString is only meaningful between the two.
    /// </summary>
    public class AutoManagedNativeString : IDisposable
    {
        /// <summary>
        /// Public so native calls can take the pointer directly; it is null when the object was
        /// built from a null string.
        /// </summary>
        public unsafe char* wszString;

        public unsafe AutoManagedNativeString(String s)
        {
            wszString = StringMarshaler.ManagedToNativeComString(s);
        }
        /// <summary>
        /// Performs the same release as Dispose(true).
        /// </summary>
        private unsafe void FreeNativeString()
        {
            StringMarshaler.CleanUpNativeComString(wszString);
        }
        /// <summary>
        /// Only the disposing path releases memory; the class declares no finalizer, so the false
        /// branch is not reached through finalization from this type.
        /// </summary>
        protected unsafe virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                // The pointer is freed but the field keeps its value, so wszString must not be
                // passed to native code after Dispose.
                StringMarshaler.CleanUpNativeComString(wszString);
                return;
            }
        }
        public void Dispose()
        {
            Dispose(true);
            // Suppressing finalization keeps the dispose pattern intact for subclasses that might
            // add a finalizer.
            GC.SuppressFinalize(this);
        }
    }
    #endregion

    #region SnapshotAdapters
    public partial class EnumSnapShotMarshaller : ICustomMarshaler
    {
        /// <summary>
        /// Single shared instance handed out by GetInstance; the marshaler keeps no per-call data
        /// in fields here.
        /// </summary>
        static EnumSnapShotMarshaller marshaler = null;

        //-----------------------------------------------------------------------------
        // MarshalManagedToNative
        //
        public virtual IntPtr MarshalManagedToNative(Object managedObj)
        {
            // Managed-to-native conversion is not performed: whatever is passed, the native side
            // receives a null pointer.
            return (IntPtr)0;
        }

        //-----------------------------------------------------------------------------
        // CleanUpNativeData
        //
        public virtual unsafe void CleanUpNativeData(IntPtr pNativeData)
        {
            // The interop layer calls this when it is done with a native snapshot list; a zero
            // pointer means there is nothing to release.
            if (pNativeData != IntPtr.Zero)
            {
                // The pointer is read as a _SNAPLIST3 and passed to the Module1.CleanUp overload
                // for that struct type.
                Module1.CleanUp((_SNAPLIST3*)pNativeData.ToPointer());
            }
        }

        //-----------------------------------------------------------------------------
        // CleanUpManagedData
        //
        public virtual void CleanUpManagedData(Object ManagedObj)
        {
        }


        //-----------------------------------------------------------------------------
        // CleanUpNativeDataSendBuffer
        //
        public virtual unsafe void CleanUpSnapBuffer(IntPtr nativeObj)
        {
            // Not part of ICustomMarshaler, so the runtime never calls this; code that receives a
            // _Snapsvc_stats3 must call it explicitly.
            if (nativeObj != IntPtr.Zero)
            {
                UIntPtr pSnapStats = new UIntPtr();
                _Snapsvc_stats3* ppSnapStats;
                ppSnapStats = (_Snapsvc_stats3*)nativeObj.ToPointer();

                // pStats is held as an integer field, so it is converted to UIntPtr before the
                // zero test and the free.
                pSnapStats = (UIntPtr)ppSnapStats->pStats;
                if (pSnapStats != UIntPtr.Zero)
                {
                    // Only the buffer that pStats points to is released; the _Snapsvc_stats3
                    // structure itself stays with its owner.
                    Module1.CoTaskMemFree((ulong)pSnapStats);
                    // Zeroing the field after the free makes a second call find zero and do
                    // nothing instead of freeing the same buffer again.
                    ppSnapStats->pStats = 0;
                }
            }
        }

        //-----------------------------------------------------------------------------
        // GetNativeDataSize
        //
        public virtual int GetNativeDataSize()
        {
            // Returning -1 tells the runtime there is no fixed native size, which is what a custom
            // marshaler for reference-style data reports.
            return -1;
        }

        //-----------------------------------------------------------------------------
        // GetInstance
        //
        public static ICustomMarshaler GetInstance(String cookie)
        {
            // The cookie from MarshalCookie is ignored, so every parameter marshalled by this
            // class shares one instance created on first request.
            if (marshaler == null)
                marshaler = new EnumSnapShotMarshaller();
            return marshaler;
        }
    }

    public partial class EnumSnapShot3Marshaller : ICustomMarshaler
    {
        /// <summary>
        /// Shared instance returned by GetInstance.
        /// </summary>
        static EnumSnapShot3Marshaller marshaler = null;

        //-----------------------------------------------------------------------------
        // MarshalManagedToNative
        //
        public virtual IntPtr MarshalManagedToNative(Object managedObj)
        {
            // The native side receives a null pointer for any managed argument.
            return (IntPtr)0;
        }

        //-----------------------------------------------------------------------------
        // CleanUpNativeData
        //
        public virtual unsafe void CleanUpNativeData(IntPtr pNativeData)
        {
            // No Module1 routine is called here; the pointer is only converted and the result
            // discarded, so native data that reaches this method is left as it is.
            if (pNativeData != IntPtr.Zero)
            {
                pNativeData.ToPointer();
            }
        }

        //-----------------------------------------------------------------------------
        // CleanUpManagedData
        //
        public virtual void CleanUpManagedData(Object ManagedObj)
        {
        }

        //-----------------------------------------------------------------------------
        // GetNativeDataSize
        //
        public virtual int GetNativeDataSize()
        {
            // No fixed native size is reported.
            return -1;
        }

        //-----------------------------------------------------------------------------
        // GetInstance
        //
        public static ICustomMarshaler GetInstance(String cookie)
        {
            // Lazily creates the single instance; the cookie argument has no effect.
            if (marshaler == null)
                marshaler = new EnumSnapShot3Marshaller();
            return marshaler;
        }
    }

    public partial class Snapsvc_stats2Marshaller : ICustomMarshaler
    {
        /// <summary>
        /// Shared instance returned by GetInstance.
        /// </summary>
        static Snapsvc_stats2Marshaller marshaler = null;

        //-----------------------------------------------------------------------------
        // MarshalManagedToNative
        //
        public virtual IntPtr MarshalManagedToNative(Object managedObj)
        {
            // Managed-to-native conversion yields a null pointer regardless of the argument; the
            // native cleanup for this marshaler has an empty body.
            return (IntPtr)0;
        }

        //-----------------------------------------------------------------------------
        // CleanUpNativeData
        //
        public virtual unsafe void CleanUpNativeData(IntPtr pNativeData)
        {
        }

        //-----------------------------------------------------------------------------
        // CleanUpManagedData
        //
        public virtual void CleanUpManagedData(Object ManagedObj)
        {
        }

        //-----------------------------------------------------------------------------
        // GetNativeDataSize
        //
        public virtual int GetNativeDataSize()
        {
            // No fixed native size is reported.
            return -1;
        }

        //-----------------------------------------------------------------------------
        // GetInstance
        //
        public static ICustomMarshaler GetInstance(String cookie)
        {
            // First call creates the instance, later calls reuse it.
            if (marshaler == null)
                marshaler = new Snapsvc_stats2Marshaller();
            return marshaler;
        }
    }

    public partial class CreateSnapShotMarshaller : ICustomMarshaler
    {
        /// <summary>
        /// Shared instance returned by GetInstance.
        /// </summary>
        static CreateSnapShotMarshaller marshaler = null;

        //-----------------------------------------------------------------------------
        // MarshalNativeToManaged
        //
        public virtual Object MarshalNativeToManaged(IntPtr pNativeData)
        {
            // Native-to-managed conversion produces null, so any native output through this
            // marshaler is seen as null by managed code.
            return null;
        }

        //-----------------------------------------------------------------------------
        // CleanUpNativeData
        //
        public virtual unsafe void CleanUpNativeData(IntPtr pNativeData)
        {
            // The interop layer calls this with the native drive input it no longer needs; zero
            // means none was produced.
            if (pNativeData != IntPtr.Zero)
            {
                // The pointer is read as a _SNAPSHOT_DRIVE_INPUT and passed to the matching
                // Module1.CleanUp overload.
                Module1.CleanUp((_SNAPSHOT_DRIVE_INPUT*)pNativeData.ToPointer());
            }
        }

        //-----------------------------------------------------------------------------
        // CleanUpManagedData
        //
        public virtual void CleanUpManagedData(Object ManagedObj)
        {
        }

        //-----------------------------------------------------------------------------
        // GetNativeDataSize
        //
        public virtual int GetNativeDataSize()
        {
            // No fixed native size is reported.
            return -1;
        }

        //-----------------------------------------------------------------------------
        // GetInstance
        //
        public static ICustomMarshaler GetInstance(String cookie)
        {
            // Returns the shared instance, creating it on first use.
            if (marshaler == null)
                marshaler = new CreateSnapShotMarshaller();
            return marshaler;
        }
    }
    #endregion

    #region VirtualDiskAdatpters
    public partial class VDInfo2Marshaler : ICustomMarshaler
    {
        /// <summary>
        /// Shared instance returned by GetInstance.
        /// </summary>
        static VDInfo2Marshaler marshaler = null;

        //-----------------------------------------------------------------------------
        // MarshalManagedToNative
        //
        public virtual IntPtr MarshalManagedToNative(Object managedObj)
        {
            // Null maps to a zero pointer.
            if (managedObj == null)
                return IntPtr.Zero;
            // The argument must already be a boxed IntPtr: the cast unboxes it and passes the
            // address through unchanged, and any other type throws InvalidCastException.
            return (IntPtr)managedObj;
        }

        //-----------------------------------------------------------------------------
        // CleanUpNativeData
        //
        public virtual unsafe void CleanUpNativeData(IntPtr pNativeData)
        {

            // Zero means there is no virtual disk info to release.
            if (pNativeData != IntPtr.Zero)
            {
                // The count of 1 treats the pointer as a single _VD_INFO_2 rather than an array.
                Module1.CleanUpVirtualDiskInfo2((_VD_INFO_2*)pNativeData.ToPointer(), 1);
            }

        }

        //-----------------------------------------------------------------------------
        // CleanUpManagedData
        //
        public virtual void CleanUpManagedData(Object ManagedObj)
        {
        }

        //-----------------------------------------------------------------------------
        // GetNativeDataSize
        //
        public virtual int GetNativeDataSize()
        {
            // No fixed native size is reported.
            return -1;
        }

        //-----------------------------------------------------------------------------
        // GetInstance
        //
        public static ICustomMarshaler GetInstance(String cookie)
        {
            // Returns the shared instance, creating it on first use.
            if (marshaler == null)
                marshaler = new VDInfo2Marshaler();
            return marshaler;
        }
    }

    #region HyperVAdapters

    public partial class HyperVSystemDetailsMarshaler : ICustomMarshaler
    {
        /// <summary>
        /// Shared instance returned by GetInstance.
        /// </summary>
        static HyperVSystemDetailsMarshaler marshaler = null;

        //-----------------------------------------------------------------------------
        // MarshalManagedToNative
        //
        public virtual IntPtr MarshalManagedToNative(Object managedObj)
        {
            // Null maps to a zero pointer; otherwise the argument must be a boxed IntPtr, which is
            // passed through unchanged, and other types throw InvalidCastException. The native
            // cleanup method for this marshaler has an empty body.
            if (managedObj == null)
                return IntPtr.Zero;
            return (IntPtr)managedObj;
        }

        //-----------------------------------------------------------------------------
        // CleanUpNativeData
        //
        public virtual unsafe void CleanUpNativeData(IntPtr pNativeData)
        {
        }

        //-----------------------------------------------------------------------------
        // CleanUpManagedData
        //
        public virtual void CleanUpManagedData(Object ManagedObj)
        {
        }

        //-----------------------------------------------------------------------------
        // GetNativeDataSize
        //
        public virtual int GetNativeDataSize()
        {
            // No fixed native size is reported.
            return -1;
        }

        //-----------------------------------------------------------------------------
        // GetInstance
        //
        public static ICustomMarshaler GetInstance(String cookie)
        {
            // Returns the shared instance, creating it on first use.
            if (marshaler == null)
                marshaler = new HyperVSystemDetailsMarshaler();
            return marshaler;
        }
    }

    public partial class HyperVVMInfoDetailMarshaler : ICustomMarshaler
    {
        /// <summary>
        /// Shared instance returned by GetInstance.
        /// </summary>
        static HyperVVMInfoDetailMarshaler marshaler = null;

        //-----------------------------------------------------------------------------
        // MarshalManagedToNative
        //
        public virtual IntPtr MarshalManagedToNative(Object managedObj)
        {
            // The native side receives a null pointer for any managed argument.
            return (IntPtr)0;
        }

        //-----------------------------------------------------------------------------
        // CleanUpNativeData
        //
        public virtual unsafe void CleanUpNativeData(_HYPERV_VM_INFO_DETAIL_2* pNativeData)
        {
            // Typed overload for one detail record; the interop layer never selects it because
            // ICustomMarshaler only defines the IntPtr form, so code holding a single record calls
            // it directly.
            if (pNativeData != null)
            {
                Module1.CleanUp(pNativeData);
            }

        }

        /// <summary>
        /// This IntPtr overload is the one the runtime calls, and it treats the pointer as a whole
        /// detail array rather than one record.
        /// </summary>
        public virtual unsafe void CleanUpNativeData(IntPtr pNativeData)
        {
            if (pNativeData != IntPtr.Zero)
            {
                // The Module1.CleanUp overload is chosen by the _HYPERV_VM_INFO_DETAIL_ARRAY_2
                // pointer type.
                Module1.CleanUp((_HYPERV_VM_INFO_DETAIL_ARRAY_2*)pNativeData.ToPointer());
            }

        }

        //-----------------------------------------------------------------------------
        // CleanUpManagedData
        //
        public virtual void CleanUpManagedData(Object ManagedObj)
        {
        }

        //-----------------------------------------------------------------------------
        // GetNativeDataSize
        //
        public virtual int GetNativeDataSize()
        {
            // No fixed native size is reported.
            return -1;
        }

        //-----------------------------------------------------------------------------
        // GetInstance
        //
        public static ICustomMarshaler GetInstance(String cookie)
        {
            // Returns the shared instance, creating it on first use.
            if (marshaler == null)
                marshaler = new HyperVVMInfoDetailMarshaler();
            return marshaler;
        }
    }
    
    public partial class HyperVVMDiskMarshaller : ICustomMarshaler
    {
        /// <summary>
        /// Shared instance returned by GetInstance.
        /// </summary>
        static HyperVVMDiskMarshaller marshaler = null;

        //-----------------------------------------------------------------------------
        // MarshalManagedToNative
        //
        public virtual IntPtr MarshalManagedToNative(Object managedObj)
        {
            // The native side receives a null pointer for any managed argument.
            return (IntPtr)0;
        }

        //-----------------------------------------------------------------------------
        // CleanUpNativeData
        //
        public virtual unsafe void CleanUpNativeData(IntPtr pNativeData)
        {

            // Zero means the native call produced no disk array.
            if (pNativeData != IntPtr.Zero)
            {
                // The pointer is read as a _HYPERV_VM_DISK_ARRAY_2 and passed to the matching
                // Module1.CleanUp overload.
                Module1.CleanUp((_HYPERV_VM_DISK_ARRAY_2*)pNativeData.ToPointer());
            }

        }

        //-----------------------------------------------------------------------------
        // CleanUpManagedData
        //
        public virtual void CleanUpManagedData(Object ManagedObj)
        {
        }

        //-----------------------------------------------------------------------------
        // GetNativeDataSize
        //
        public virtual int GetNativeDataSize()
        {
            // No fixed native size is reported.
            return -1;
        }

        //-----------------------------------------------------------------------------
        // GetInstance
        //
        public static ICustomMarshaler GetInstance(String cookie)
        {
            // Returns the shared instance, creating it on first use.
            if (marshaler == null)
                marshaler = new HyperVVMDiskMarshaller();
            return marshaler;
        }
    }
    #endregion


    public partial class VDInfoMarshaler : ICustomMarshaler
    {
        /// <summary>
        /// Shared instance returned by GetInstance.
        /// </summary>
        static VDInfoMarshaler marshaler = null;

        //-----------------------------------------------------------------------------
        // MarshalManagedToNative
        //
        public virtual IntPtr MarshalManagedToNative(Object managedObj)
        {
            // Null maps to a zero pointer; a non-null argument must be a boxed IntPtr, whose
            // address is passed through, and any other type throws InvalidCastException.
            if (managedObj == null)
                return IntPtr.Zero;
            return (IntPtr)managedObj;
        }

        //-----------------------------------------------------------------------------
        // CleanUpNativeData
        //
        public virtual unsafe void CleanUpNativeData(IntPtr pNativeData)
        {

            // Zero means there is no virtual disk info to release.
            if (pNativeData != IntPtr.Zero)
            {
                // Handles the older _VD_INFO struct with a count of 1, mirroring VDInfo2Marshaler
                // for _VD_INFO_2.
                Module1.CleanUpVirtualDiskInfo((_VD_INFO*)pNativeData.ToPointer(), 1);
            }

        }

        //-----------------------------------------------------------------------------
        // CleanUpManagedData
        //
        public virtual void CleanUpManagedData(Object ManagedObj)
        {
        }

        //-----------------------------------------------------------------------------
        // GetNativeDataSize
        //
        public virtual int GetNativeDataSize()
        {
            // No fixed native size is reported.
            return -1;
        }

        //-----------------------------------------------------------------------------
        // GetInstance
        //
        public static ICustomMarshaler GetInstance(String cookie)
        {
            // Returns the shared instance, creating it on first use.
            if (marshaler == null)
                marshaler = new VDInfoMarshaler();
            return marshaler;
        }
    }
    #endregion

    #region VSSAdapter
    public partial class VSSVolumeListMarshler : ICustomMarshaler
    {
        /// <summary>
        /// Shared instance returned by GetInstance.
        /// </summary>
        static VSSVolumeListMarshler marshaler = null;

        //-----------------------------------------------------------------------------
        // MarshalNativeToManaged
        //
        public virtual Object MarshalNativeToManaged(IntPtr pNativeData)
        {
            // Native-to-managed conversion produces null for any native volume list.
            return null;
        }

        //-----------------------------------------------------------------------------
        // CleanUpNativeData
        //
        public virtual unsafe void CleanUpNativeData(IntPtr pNativeData)
        {
            // START is logged on every call, but FINISH only when a pointer was cleaned, so a
            // START with no FINISH in the log means a zero pointer arrived.
            LogUtility.WriteLog("START  VSSVolumeListMarshler::CleanUpNativeData  ");
            if (pNativeData != IntPtr.Zero)
            {
                // The pointer is read as a _VSS_VOLUME_LIST and passed to the matching
                // Module1.CleanUp overload.
                Module1.CleanUp((_VSS_VOLUME_LIST*)pNativeData.ToPointer());

                LogUtility.WriteLog("FINISH  VSSVolumeListMarshler::CleanUpNativeData  ");
            }
        }

        //-----------------------------------------------------------------------------
        // CleanUpManagedData
        //
        public virtual void CleanUpManagedData(Object ManagedObj)
        {
        }

        //-----------------------------------------------------------------------------
        // GetNativeDataSize
        //
        public virtual int GetNativeDataSize()
        {
            // No fixed native size is reported.
            return -1;
        }

        //-----------------------------------------------------------------------------
        // GetInstance
        //
        public static ICustomMarshaler GetInstance(String cookie)
        {
            // Returns the shared instance, creating it on first use.
            if (marshaler == null)
                marshaler = new VSSVolumeListMarshler();
            return marshaler;
        }
    }

    public partial class VSSWriterComponentsMarshler : ICustomMarshaler
    {
        /// <summary>
        /// Shared instance returned by GetInstance.
        /// </summary>
        static VSSWriterComponentsMarshler marshaler = null;

        //-----------------------------------------------------------------------------
        // CleanUpNativeData
        //
        public virtual unsafe void CleanUpNativeData(IntPtr pNativeData)
        {
            // Logged before the zero test, so every call leaves a START entry.
            LogUtility.WriteLog("START  VSSWriterComponentsMarshler::CleanUpNativeData  ");
            if (pNativeData != IntPtr.Zero)
            {
                // The pointer is read as a _VSS_WRITER_COMPONENTS and passed to the matching
                // Module1.CleanUp overload; the FINISH entry only appears after it returns.
                Module1.CleanUp((_VSS_WRITER_COMPONENTS*)pNativeData.ToPointer());

                LogUtility.WriteLog("FINISH  VSSWriterComponentsMarshler::CleanUpNativeData  ");
            }
        }

        //-----------------------------------------------------------------------------
        // CleanUpManagedData
        //
        public virtual void CleanUpManagedData(Object ManagedObj)
        {
        }

        //-----------------------------------------------------------------------------
        // GetNativeDataSize
        //
        public virtual int GetNativeDataSize()
        {
            // No fixed native size is reported.
            return -1;
        }

        //-----------------------------------------------------------------------------
        // GetInstance
        //
        public static ICustomMarshaler GetInstance(String cookie)
        {
            // Returns the shared instance, creating it on first use.
            if (marshaler == null)
                marshaler = new VSSWriterComponentsMarshler();
            return marshaler;
        }
    }

    public partial class VSSComponentInfoMarshler : ICustomMarshaler
    {
        /// <summary>
        /// Shared instance returned by GetInstance.
        /// </summary>
        static VSSComponentInfoMarshler marshaler = null;

        //-----------------------------------------------------------------------------
        // CleanUpNativeData
        //
        public virtual unsafe void CleanUpNativeData(IntPtr pNativeData)
        {
            // START is logged before the zero test, FINISH only on the cleanup path.
            LogUtility.WriteLog("START  VSSComponentInfoMarshler::CleanUpNativeData  ");
            if (pNativeData != IntPtr.Zero)
            {
                // This struct type goes to Module1.dpk rather than a CleanUp overload.
                Module1.dpk((_VSS_COMPONENT_LIST*)pNativeData.ToPointer());

                LogUtility.WriteLog("FINISH  VSSComponentInfoMarshler::CleanUpNativeData  ");
            }
        }

        //-----------------------------------------------------------------------------
        // CleanUpManagedData
        //
        public virtual void CleanUpManagedData(Object ManagedObj)
        {
        }

        //-----------------------------------------------------------------------------
        // GetNativeDataSize
        //
        public virtual int GetNativeDataSize()
        {
            // No fixed native size is reported.
            return -1;
        }

        //-----------------------------------------------------------------------------
        // GetInstance
        //
        public static ICustomMarshaler GetInstance(String cookie)
        {
            // Returns the shared instance, creating it on first use.
            if (marshaler == null)
                marshaler = new VSSComponentInfoMarshler();
            return marshaler;
        }
    }

    public partial class VSSSnapshotInfoMarshler : ICustomMarshaler
    {
        /// <summary>
        /// Shared instance returned by GetInstance; the native cleanup method for this marshaler
        /// has an empty body and writes no log entries.
        /// </summary>
        static VSSSnapshotInfoMarshler marshaler = null;

        //-----------------------------------------------------------------------------
        // CleanUpNativeData
        //
        public virtual void CleanUpNativeData(IntPtr pNativeData)
        {
        }

        //-----------------------------------------------------------------------------
        // CleanUpManagedData
        //
        public virtual void CleanUpManagedData(Object ManagedObj)
        {
        }

        //-----------------------------------------------------------------------------
        // GetNativeDataSize
        //
        public virtual int GetNativeDataSize()
        {
            // No fixed native size is reported.
            return -1;
        }

        //-----------------------------------------------------------------------------
        // GetInstance
        //
        public static ICustomMarshaler GetInstance(String cookie)
        {
            // Returns the shared instance, creating it on first use.
            if (marshaler == null)
                marshaler = new VSSSnapshotInfoMarshler();
            return marshaler;
        }
    }

    public partial class VSSBackupInfoMarshler : ICustomMarshaler
    {
        /// <summary>
        /// Shared instance returned by GetInstance.
        /// </summary>
        static VSSBackupInfoMarshler marshaler = null;

        //-----------------------------------------------------------------------------
        // CleanUpNativeData
        //
        public virtual unsafe void CleanUpNativeData(IntPtr pNativeData)
        {
            // START is logged on every call, FINISH only when a pointer was handled.
            LogUtility.WriteLog("START  VSSBackupInfoMarshler::CleanUpNativeData  ");
            if (pNativeData != IntPtr.Zero)
            {
                // This struct type goes to Module1.dpl rather than a CleanUp overload.
                Module1.dpl((_VSS_BACKUP_INFO*)pNativeData.ToPointer());

                LogUtility.WriteLog("FINISH  VSSBackupInfoMarshler::CleanUpNativeData  ");
            }
        }

        //-----------------------------------------------------------------------------
        // CleanUpManagedData
        //
        public virtual void CleanUpManagedData(Object ManagedObj)
        {
        }

        //-----------------------------------------------------------------------------
        // GetNativeDataSize
        //
        public virtual int GetNativeDataSize()
        {
            // No fixed native size is reported.
            return -1;
        }

        //-----------------------------------------------------------------------------
        // GetInstance
        //
        public static ICustomMarshaler GetInstance(String cookie)
        {
            // Returns the shared instance, creating it on first use.
            if (marshaler == null)
                marshaler = new VSSBackupInfoMarshler();
            return marshaler;
        }
    }

    public partial class AlternatePathListMarshaler : ICustomMarshaler
    {
        /// <summary>
        /// Shared instance returned by GetInstance.
        /// </summary>
        static AlternatePathListMarshaler marshaler = null;

        //-----------------------------------------------------------------------------
        // MarshalNativeToManaged
        //
        public virtual Object MarshalNativeToManaged(IntPtr pNativeData)
        {
            // Native-to-managed conversion produces null for any native path list.
            return null;
        }

        //-----------------------------------------------------------------------------
        // CleanUpNativeData
        //
        public virtual unsafe void CleanUpNativeData(IntPtr pNativeData)
        {
            // START is logged before the zero test, FINISH only on the cleanup path.
            LogUtility.WriteLog("START  AlternatePathListMarshaler::CleanUpNativeData  ");
            if (pNativeData != IntPtr.Zero)
            {
                // The pointer is read as an _ALTERNATEPATH_LIST and passed to the matching
                // Module1.CleanUp overload.
                Module1.CleanUp((_ALTERNATEPATH_LIST*)pNativeData.ToPointer());

                LogUtility.WriteLog("FINISH  AlternatePathListMarshaler::CleanUpNativeData  ");
            }
        }

        //-----------------------------------------------------------------------------
        // CleanUpManagedData
        //
        public virtual void CleanUpManagedData(Object ManagedObj)
        {
        }

        //-----------------------------------------------------------------------------
        // GetNativeDataSize
        //
        public virtual int GetNativeDataSize()
        {
            // No fixed native size is reported.
            return -1;
        }

        //-----------------------------------------------------------------------------
        // GetInstance
        //
        public static ICustomMarshaler GetInstance(String cookie)
        {
            // Returns the shared instance, creating it on first use.
            if (marshaler == null)
                marshaler = new AlternatePathListMarshaler();
            return marshaler;
        }
    }

    public partial class VSSMetadataMarshler : ICustomMarshaler
    {
        /// <summary>
        /// Shared instance returned by GetInstance.
        /// </summary>
        static VSSMetadataMarshler marshaler = null;

        //-----------------------------------------------------------------------------
        // CleanUpNativeData
        //
        public virtual unsafe void CleanUpNativeData(IntPtr pNativeData)
        {
            // START is logged on every call, FINISH only after a non-zero pointer was handled.
            LogUtility.WriteLog("START  VSSMetadataMarshler::CleanUpNativeData  ");
            if (pNativeData != IntPtr.Zero)
            {
                // The pointer is read as a _VSS_METADATA and passed to the matching
                // Module1.CleanUp overload.
                Module1.CleanUp((_VSS_METADATA*)pNativeData.ToPointer());

                LogUtility.WriteLog("FINISH  VSSMetadataMarshler::CleanUpNativeData  ");
            }
        }

        //-----------------------------------------------------------------------------
        // CleanUpManagedData
        //
        public virtual void CleanUpManagedData(Object ManagedObj)
        {
        }

        //-----------------------------------------------------------------------------
        // GetNativeDataSize
        //
        public virtual int GetNativeDataSize()
        {
            // No fixed native size is reported.
            return -1;
        }

        //-----------------------------------------------------------------------------
        // GetInstance
        //
        public static ICustomMarshaler GetInstance(String cookie)
        {
            // Returns the shared instance, creating it on first use.
            if (marshaler == null)
                marshaler = new VSSMetadataMarshler();
            return marshaler;
        }
    }

    public partial class VSSShareInfoMarshler : ICustomMarshaler
    {
        /// <summary>
        /// Shared instance returned by GetInstance.
        /// </summary>
        static VSSShareInfoMarshler marshaler = null;

        //-----------------------------------------------------------------------------
        // MarshalManagedToNative
        //
        public virtual unsafe IntPtr MarshalManagedToNative(Object managedObj)
        {
            LogUtility.WriteLog("START  VSSShareInfoMarshler::MarshalManagedToNative  ");
            // A null share map goes native as a zero pointer, before any cast is attempted.
            if (managedObj == null)
            {
                return IntPtr.Zero;
            }

            // The cast makes a non-null argument of any type other than VssBackupShareMap throw
            // InvalidCastException.
            VssBackupShareMap temp = (VssBackupShareMap)managedObj;

            // Whatever the share map contains, the native side receives a null pointer.
            return (IntPtr)0;
        }

        //-----------------------------------------------------------------------------
        // CleanUpNativeData
        //
        public virtual unsafe void CleanUpNativeData(IntPtr pNativeData)
        {
            // The START and FINISH entries here carry the VSSMetadataMarshler text, so log lines
            // alone do not tell which of the two classes ran.
            LogUtility.WriteLog("START  VSSMetadataMarshler::CleanUpNativeData  ");
            if (pNativeData != IntPtr.Zero)
            {
                // The pointer is read as a _VSS_SMB_SHARE_MAP and passed to the matching
                // Module1.CleanUp overload.
                Module1.CleanUp((_VSS_SMB_SHARE_MAP*)pNativeData.ToPointer());

                LogUtility.WriteLog("FINISH  VSSMetadataMarshler::CleanUpNativeData  ");
            }
        }

        //-----------------------------------------------------------------------------
        // CleanUpManagedData
        //
        public virtual void CleanUpManagedData(Object ManagedObj)
        {
        }

        //-----------------------------------------------------------------------------
        // GetNativeDataSize
        //
        public virtual int GetNativeDataSize()
        {
            // No fixed native size is reported.
            return -1;
        }

        //-----------------------------------------------------------------------------
        // GetInstance
        //
        public static ICustomMarshaler GetInstance(String cookie)
        {
            // Returns the shared instance, creating it on first use.
            if (marshaler == null)
                marshaler = new VSSShareInfoMarshler();
            return marshaler;
        }
    }

    public partial class VSSComponentInfoExMarshler : ICustomMarshaler
    {
        /// <summary>
        /// Shared instance returned by GetInstance.
        /// </summary>
        static VSSComponentInfoExMarshler marshaler = null;

        //-----------------------------------------------------------------------------
        // CleanUpNativeData
        //
        public virtual unsafe void CleanUpNativeData(IntPtr pNativeData)
        {
            // START is logged before the zero test, FINISH only on the cleanup path.
            LogUtility.WriteLog("START  VSSComponentInfoExMarshler::CleanUpNativeData  ");
            if (pNativeData != IntPtr.Zero)
            {
                // The extended component list goes to Module1.dpn, a different routine from the
                // one used for _VSS_COMPONENT_LIST.
                Module1.dpn((_VSS_COMPONENT_LIST_EX*)pNativeData.ToPointer());

                LogUtility.WriteLog("FINISH  VSSComponentInfoExMarshler::CleanUpNativeData  ");
            }
        }

        //-----------------------------------------------------------------------------
        // CleanUpManagedData
        //
        public virtual void CleanUpManagedData(Object ManagedObj)
        {
        }

        //-----------------------------------------------------------------------------
        // GetNativeDataSize
        //
        public virtual int GetNativeDataSize()
        {
            // No fixed native size is reported.
            return -1;
        }

        //-----------------------------------------------------------------------------
        // GetInstance
        //
        public static ICustomMarshaler GetInstance(String cookie)
        {
            // Returns the shared instance, creating it on first use.
            if (marshaler == null)
                marshaler = new VSSComponentInfoExMarshler();
            return marshaler;
        }
    }

    public partial class VSSFileInfoExMarshler : ICustomMarshaler
    {
        /// <summary>
        /// Shared instance returned by GetInstance.
        /// </summary>
        static VSSFileInfoExMarshler marshaler = null;

        //-----------------------------------------------------------------------------
        // CleanUpNativeData
        //
        public virtual unsafe void CleanUpNativeData(IntPtr pNativeData)
        {
            // START is logged on every call, FINISH only after a non-zero pointer was handled.
            LogUtility.WriteLog("START  VSSFileInfoExMarshler::CleanUpNativeData  ");
            if (pNativeData != IntPtr.Zero)
            {
                // This struct type goes to Module1.dpm rather than a CleanUp overload.
                Module1.dpm((_VSS_FILE_INFO_EX*)pNativeData.ToPointer());

                LogUtility.WriteLog("FINISH  VSSFileInfoExMarshler::CleanUpNativeData  ");
            }
        }

        //-----------------------------------------------------------------------------
        // CleanUpManagedData
        //
        public virtual void CleanUpManagedData(Object ManagedObj)
        {
        }

        //-----------------------------------------------------------------------------
        // GetNativeDataSize
        //
        public virtual int GetNativeDataSize()
        {
            // No fixed native size is reported.
            return -1;
        }

        //-----------------------------------------------------------------------------
        // GetInstance
        //
        public static ICustomMarshaler GetInstance(String cookie)
        {
            // Returns the shared instance, creating it on first use.
            if (marshaler == null)
                marshaler = new VSSFileInfoExMarshler();
            return marshaler;
        }
    }
    #endregion

    #region ADObjectPicker
    public partial class ADObjectPickerAdaptor
    {
    }
    #endregion

    #region clusterAdapters
    public partial class ClusterAdaptor
    {
        /// <summary>
        /// The U1 return marshalling makes the result a one-byte boolean for native callers.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool ClusterPathOnSharedVolume(String path)
        {
            // The log text names the native query rather than this method, which is what to search
            // for in logs.
            LogUtility.WriteLog("START ClusterIsPathOnSharedVolume");
            char* ptrPath = null;
            // Starting at 0 means that if the query throws and the handler does not rethrow, the
            // method returns false.
            int isShared = 0;
            try
            {
                // A null path gives a null pointer, which is then passed to the native query as
                // is.
                ptrPath = StringMarshaler.ManagedToNativeComString(path);

                isShared = Module1.ClusterIsPathOnSharedVolume(ptrPath);
            }
            catch (Exception ex)
            {
                // Any failure, from conversion or from the native call, is routed to
                // SmExceptionHandler.ProcessSmError; whether the caller sees an exception depends
                // on that handler.
                SmExceptionHandler.ProcessSmError(ex);
            }
            finally
            {
                // Runs on both the success and failure paths, so the native copy of the path is
                // freed even when the query throws.
                if (ptrPath != null)
                {
                    StringMarshaler.CleanUpNativeComString(ptrPath);
                }
                LogUtility.WriteLog("FINISH ClusterIsPathOnSharedVolume");
            }

            // Any nonzero result counts as shared, e.g. 1 or -1 both give true and only 0 gives
            // false.
            return isShared == 0 ? false : true;
        }
    }
    #endregion

    #region Connections

    public partial class CSnapShotConnection : IDisposable
    {
        //=======================
        // Member Variables
        //=======================
        unsafe ISnapShot* snapshot;
        /// <summary>
        /// Each field holds a separate interface pointer on the same snapshot service, exposed one
        /// per accessor below; callers pick the interface that has the method they need.
        /// </summary>
        unsafe ISnapShot2* snapshot2;
        unsafe ISnapShot4* snapshot4;
        unsafe ISnapShot5* snapshot5;
        unsafe ISnapShot6* snapshot6;
        unsafe ISnapShot7* snapshot7;
        unsafe ISnapShot8* snapshot8;
        /// <summary>
        /// The sink object and its _ISnapShotEvents pointer are what receive callbacks from the
        /// service.
        /// </summary>
        unsafe _CLSSnapShotAdaptorEvents_SinkClass* _sdEventSinkObj;
        unsafe _ISnapShotEvents* _sdEventSink;
        /// <summary>
        /// The connection point through which the sink is attached.
        /// </summary>
        unsafe IConnectionPoint* _pCP;
        /// <summary>
        /// Holds the value returned when the sink is advised on _pCP; the same connection point
        /// needs it to detach the sink.
        /// </summary>
        UInt32 _adviseCookie;
        /// <summary>
        /// Name of the machine passed to the constructor and kept for Connect.
        /// </summary>
        string _serverName;
        /// <summary>
        /// Public, so callers can read or set the adaptor object associated with this connection.
        /// </summary>
        public CSnapShotAdaptor pAdapter;

        //=======================
        // Accessor Functions
        //=======================
        public unsafe ISnapShot* GetSnapShot()
        {
            // Each accessor returns the field itself, so the pointer is only as valid as the state
            // Connect and Disconnect leave it in; callers should not keep it past Dispose.
            return snapshot;
        }

        public unsafe ISnapShot2* GetSnapShot2()
        {
            return snapshot2;
        }

        public unsafe ISnapShot4* GetsnapShot4()
        {
            return snapshot4;
        }

        public unsafe ISnapShot5* GetsnapShot5()
        {
            return snapshot5;
        }

        public unsafe ISnapShot6* GetsnapShot6()
        {
            return snapshot6;
        }
        public unsafe ISnapShot7* GetSnapShot7()
        {
            return snapshot7;
        }
        public unsafe ISnapShot8* GetSnapShot8()
        {
            return snapshot8;
        }

        /// <summary>
        /// Construction and connection happen together: the server name is stored first because
        /// Connect runs next, and if Connect throws the object is never returned.
        /// </summary>
        public CSnapShotConnection(string server)
        {
            _serverName = server;
            LogUtility.WriteLog("CSnapShotConnection   : " + server);
            Connect();
        }

        /// <summary>
        /// Only the disposing path disconnects; nothing is done for disposing = false.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                Disconnect();
                return;
            }
        }

        /// <summary>
        /// Disconnects, then suppresses finalization for this object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    public partial class CHyperVManagementConnection : IDisposable
    {
        //=======================
        // Member Variables
        //=======================
        unsafe IHyperVSupport* hypervSupport;
        /// <summary>
        /// Machine name stored by the constructor before Connect runs.
        /// </summary>
        string _serverName;

        //=======================
        // Accessor Functions
        //=======================
        public unsafe IHyperVSupport* GetHyperVSupport()
        {
            // Returns the field directly, so its value depends on Connect having run and
            // Disconnect not yet having run.
            return hypervSupport;
        }

        /// <summary>
        /// Logs the server, then connects at once, so a failed Connect means no object is created.
        /// </summary>
        public CHyperVManagementConnection(string server)
        {
            _serverName = server;
            LogUtility.WriteLog("CHyperVManagementConnection constructor called: " + server);
            Connect();
        }

        /// <summary>
        /// Only the disposing path disconnects.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                Disconnect();
                return;
            }
        }

        /// <summary>
        /// Disconnects through Dispose(true), then suppresses finalization.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    public partial class CVSSRequestorConnection : IDisposable
    {
        //=======================
        // Member Variables
        //=======================
        unsafe IElsatraVSSRequestor* vssRequestor;
        /// <summary>
        /// Machine name stored by the constructor before Connect runs.
        /// </summary>
        string _serverName;
        /// <summary>
        /// The sink object and its event interface pointer receive callbacks from the requestor.
        /// </summary>
        unsafe _CLSElsatraVSSRequestorAdaptorEvents_SinkClass* _sdEventSinkObj;
        unsafe _IElsatraVSSRequestorEvents* _sdEventSink;
        /// <summary>
        /// The connection point through which the sink is attached, with _adviseCookie holding the
        /// value needed to detach it again.
        /// </summary>
        unsafe IConnectionPoint* _pCP;
        UInt32 _adviseCookie;
        /// <summary>
        /// Public, so callers can read or set the adaptor associated with this connection.
        /// </summary>
        public CElsatraVSSRequestorAdaptor pAdapter;

        //=======================
        // Accessor Functions
        //=======================
        public unsafe IElsatraVSSRequestor* GetVSSRequestor()
        {
            // Returns the field directly; it is only meaningful between a successful Connect and
            // Disconnect.
            return vssRequestor;
        }

        /// <summary>
        /// Unlike the other connection classes, this constructor writes no log entry before
        /// connecting.
        /// </summary>
        public CVSSRequestorConnection(string server)
        {
            _serverName = server;
            Connect();
        }

        /// <summary>
        /// Only the disposing path disconnects.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                Disconnect();
                return;
            }
        }
        /// <summary>
        /// Disconnects through Dispose(true), then suppresses finalization.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }


    /// <summary>
    /// Declares no members and does not implement IDisposable, unlike the other connection classes.
    /// </summary>
    public class CGenericConnection
    {

    }
    #endregion

    #region COMError

    public partial class COMError
    {
        /// <summary>
        /// Converts a status code into an exception: 0 returns normally and any other value throws.
        /// </summary>
        public static void CHECK_HRESULT(int errorCode)
        {
            // The test is for exact zero, so positive codes also throw, e.g. 1 raises a
            // COMException carrying ErrorCode 1 just as a negative failure code would.
            if (errorCode != 0)
            {
                // GetComErrorDescription supplies the message text, and the original code is kept
                // in the exception's ErrorCode property.
                throw new System.Runtime.InteropServices.COMException(GetComErrorDescription(errorCode), errorCode);
            }
        }
    }
    #endregion
    #region licenseManagementAdapter
    public partial class LicenseManagementAdaptor
    {
    }
    #endregion
}
