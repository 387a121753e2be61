// Stand-in for the Win32 (kernel32) functions and the engine's file-handle layer that the Builder's
// native code calls: mutexes, events and waits, thread id, critical sections, processor count,
// current directory, and files opened through a GeFile.
// Handles are 32-bit values, as the code keeps them in 4-byte slots; a handle passed as a pointer
// counts by its low 32 bits. Files are managed FileStreams and mutexes and events plain objects, in
// one handle table; waits run under one monitor, so waiting for several objects at once takes all
// of them together or none. Backslashes in paths are read as directory separators.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

internal unsafe partial class Module1
{
    private sealed class Win32Mutex { internal int Owner; internal int Count; }

    private sealed class Win32Event { internal bool Signalled; internal bool ManualReset; }

    private const uint WaitObject0 = 0, WaitTimeout = 0x102, WaitFailed = 0xFFFFFFFF, Infinite = 0xFFFFFFFF, InvalidFilePointer = 0xFFFFFFFF;

    private static readonly object handleLock = new object();
    private static readonly Dictionary<int, object> handleTable = new Dictionary<int, object>();
    private static int handleNext = 4;

    private static int AddHandle(object value)
    {
        lock (handleLock) {
            int handle = handleNext;
            handleNext += 4;
            handleTable[handle] = value;
            return handle;
        }
    }

    private static object GetHandleObject(int handle)
    {
        lock (handleLock) {
            object value;
            handleTable.TryGetValue(handle, out value);
            return value;
        }
    }

    private static string NativePath(char* path)
    {
        return new string(path).Replace('\\', Path.DirectorySeparatorChar);
    }

    internal static int CloseHandle(void* handle)
    {
        object value = GetHandleObject((int)handle);
        (value as FileStream)?.Dispose();
        lock (handleLock) {
            return handleTable.Remove((int)handle) ? 1 : 0;
        }
    }

    /// <summary>
    /// Waits until all (or any) of the objects can be taken, and takes them: a mutex that is free or
    /// already held by this thread, an event that is set (an auto-reset event is reset by it).
    /// WAIT_OBJECT_0 + index on success, WAIT_TIMEOUT, or WAIT_FAILED for a handle that is no mutex
    /// or event.
    /// </summary>
    private static uint WaitObjects(int[] handles, bool waitAll, uint timeout)
    {
        int self = Thread.CurrentThread.ManagedThreadId;
        var objects = new object[handles.Length];
        for (int i = 0; i < handles.Length; i++) {
            objects[i] = GetHandleObject(handles[i]);
            if (!(objects[i] is Win32Mutex || objects[i] is Win32Event)) {
                return WaitFailed;
            }
        }
        DateTime deadline = timeout == Infinite ? DateTime.MaxValue : DateTime.UtcNow.AddMilliseconds(timeout);
        lock (handleLock) {
            while (true) {
                int ready = -1, readyCount = 0;
                for (int i = 0; i < objects.Length; i++) {
                    var mutex = objects[i] as Win32Mutex;
                    bool free = mutex != null ? mutex.Count == 0 || mutex.Owner == self : ((Win32Event)objects[i]).Signalled;
                    if (free) {
                        readyCount++;
                        ready = ready < 0 ? i : ready;
                    }
                }
                if (waitAll ? readyCount == objects.Length : ready >= 0) {
                    for (int i = 0; i < objects.Length; i++) {
                        if (waitAll || i == ready) {
                            if (objects[i] is Win32Mutex mutex) {
                                mutex.Owner = self;
                                mutex.Count++;
                            } else if (!((Win32Event)objects[i]).ManualReset) {
                                ((Win32Event)objects[i]).Signalled = false;
                            }
                        }
                    }
                    return WaitObject0 + (uint)(waitAll ? 0 : ready);
                }
                TimeSpan left = deadline == DateTime.MaxValue ? TimeSpan.FromMilliseconds(-1) : deadline - DateTime.UtcNow;
                if (deadline != DateTime.MaxValue && left <= TimeSpan.Zero) {
                    return WaitTimeout;
                }
                Monitor.Wait(handleLock, left);
            }
        }
    }

    internal static uint WaitForSingleObject(void* handle, uint timeout)
    {
        return WaitObjects(new[] { (int)handle }, true, timeout);
    }

    /// <summary>The handle array holds 4-byte handles.</summary>
    internal static uint WaitForMultipleObjects(uint count, void** handles, int waitAll, uint timeout)
    {
        var list = new int[count];
        for (int i = 0; i < count; i++) {
            list[i] = ((int*)handles)[i];
        }
        return WaitObjects(list, waitAll != 0, timeout);
    }

    /// <summary>Takes the guard mutex, the event and the lock mutex of a lock mechanism together.</summary>
    internal static bool WaitForLockObjects(libcore.GeLockMechanism* lockMechanism, void* guard, void* idle, void* owner, uint timeout)
    {
        return WaitObjects(new[] { (int)guard, (int)idle, (int)owner }, true, timeout) == WaitObject0;
    }

    /// <summary>Takes the two objects of a lock mechanism together.</summary>
    internal static bool TryWaitMultiple(libcore.GeLockMechanism* lockMechanism, int first, int second, uint timeout)
    {
        return WaitObjects(new[] { first, second }, true, timeout) == WaitObject0;
    }

    /// <summary>Nonzero when this thread held the mutex.</summary>
    internal static int ReleaseMutex(void* handle)
    {
        lock (handleLock) {
            var mutex = GetHandleObject((int)handle) as Win32Mutex;
            if (mutex == null || mutex.Count == 0 || mutex.Owner != Thread.CurrentThread.ManagedThreadId) {
                return 0;
            }
            if (--mutex.Count == 0) {
                mutex.Owner = 0;
                Monitor.PulseAll(handleLock);
            }
            return 1;
        }
    }

    internal static int ReleaseMutex(int handle) => ReleaseMutex((void*)handle);

    private static int SetEventState(int handle, bool signalled)
    {
        lock (handleLock) {
            var ev = GetHandleObject(handle) as Win32Event;
            if (ev == null) {
                return 0;
            }
            ev.Signalled = signalled;
            Monitor.PulseAll(handleLock);
            return 1;
        }
    }

    internal static int SetEvent(void* handle) => SetEventState((int)handle, true);

    internal static int SetEvent(int handle) => SetEventState(handle, true);

    internal static int ResetEvent(void* handle) => SetEventState((int)handle, false);

    internal static int ResetEvent(int handle) => SetEventState(handle, false);

    internal static uint GetCurrentThreadId()
    {
        return (uint)Thread.CurrentThread.ManagedThreadId;
    }

    /// <summary>Releases a critical section's 24-byte state.</summary>
    internal static void DeleteCriticalSection(_RTL_CRITICAL_SECTION* section)
    {
        memset(section, 0, 24);
    }

    internal static int GetNumberOfLogicalProcessors()
    {
        return Environment.ProcessorCount;
    }

    /// <summary>Nonzero on success.</summary>
    internal static int SetCurrentDirectoryW(char* path)
    {
        try {
            Directory.SetCurrentDirectory(NativePath(path));
            return 1;
        } catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException) {
            return 0;
        }
    }

    /// <summary>
    /// Opens the named file and stores its handle in the GeFile's first int; on failure that stays
    /// -1. Read opens an existing file, Write creates or truncates one, ReadWrite opens or creates.
    /// </summary>
    internal static void OpenFileHandle(libcore.GeFile* file, char* fileName, libcore.GeFileAccess access, bool asynchronous, libcore.GeFileCaching fileCaching)
    {
        FileMode mode = access == libcore.GeFileAccess.Read ? FileMode.Open : access == libcore.GeFileAccess.Write ? FileMode.Create : FileMode.OpenOrCreate;
        FileAccess rights = access == libcore.GeFileAccess.Read ? FileAccess.Read : access == libcore.GeFileAccess.Write ? FileAccess.Write : FileAccess.ReadWrite;
        FileOptions options = fileCaching == libcore.GeFileCaching.Sequential ? FileOptions.SequentialScan : fileCaching == libcore.GeFileCaching.Random ? FileOptions.RandomAccess : FileOptions.None;
        try {
            *(int*)file = AddHandle(new FileStream(NativePath(fileName), mode, rights, FileShare.Read, 4096, options));
        } catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException || e is NotSupportedException) {
            *(int*)file = -1;
        }
    }

    internal static void CloseFileHandle(libcore.GeFile* file)
    {
        if (*(int*)file != -1) {
            CloseHandle((void*)*(int*)file);
            *(int*)file = -1;
        }
    }

    internal static bool IsHandleOpen(int handle)
    {
        return GetHandleObject(handle) is FileStream;
    }

    /// <summary>True when all size bytes were read.</summary>
    internal static bool ReadFileBytes(libcore.GeFile* file, void* buffer, uint size)
    {
        var stream = GetHandleObject(*(int*)file) as FileStream;
        if (stream == null) {
            return false;
        }
        var bytes = new byte[size];
        int total = 0, n;
        while (total < bytes.Length && (n = stream.Read(bytes, total, bytes.Length - total)) > 0) {
            total += n;
        }
        System.Runtime.InteropServices.Marshal.Copy(bytes, 0, (IntPtr)buffer, total);
        return total == bytes.Length;
    }

    /// <summary>True when all size bytes were written.</summary>
    internal static bool WriteHandleData(int handle, void* data, uint size)
    {
        var stream = GetHandleObject(handle) as FileStream;
        if (stream == null || !stream.CanWrite) {
            return false;
        }
        var bytes = new byte[size];
        System.Runtime.InteropServices.Marshal.Copy((IntPtr)data, bytes, 0, bytes.Length);
        stream.Write(bytes, 0, bytes.Length);
        return true;
    }

    /// <summary>
    /// Moves the file position by distance from the start (method 0), the current position (1) or
    /// the end (2); returns the new position, or 0xFFFFFFFF on failure. Files stay below 4 GB, so
    /// the high part of the distance is not used.
    /// </summary>
    internal static uint SetFilePointer(void* handle, int distance, int distanceHigh, uint method)
    {
        var stream = GetHandleObject((int)handle) as FileStream;
        if (stream == null || method > 2) {
            return InvalidFilePointer;
        }
        try {
            return (uint)stream.Seek(distance, (SeekOrigin)method);
        } catch (IOException) {
            return InvalidFilePointer;
        }
    }

    /// <summary>GetFileSize of a file handle (files stay below 4 GB); 0xFFFFFFFF for no open file.</summary>
    internal static uint GetHandleFileSize(int handle)
    {
        var stream = GetHandleObject(handle) as FileStream;
        return stream == null ? InvalidFilePointer : (uint)stream.Length;
    }
}
