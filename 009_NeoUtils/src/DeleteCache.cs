/*
 * Empties the WinINet URL cache through P/Invoke calls into wininet. ClearAll first walks the
 * cache groups and deletes each one with the flush flag, advancing to the next group only when a
 * delete fails. It then walks the cache entries, deleting each one by its source URL. One
 * unmanaged buffer holds the current entry; it is re-read into the INTERNET_CACHE_ENTRY_INFOA
 * layout on each pass and freed at the end. Both loops stop on Win32 error code 259, and the group
 * loop also stops on code 2.
 */
using System;
using System.Runtime.InteropServices;

namespace NeoUtils
{	
	public class DeleteCache
	{
		/// <summary>
		/// Fixed 80-byte layout with explicit offsets that step 4 bytes per IntPtr, so pointers are
		/// read as 4-byte values; dwReserved and dwExemptDelta share offset 76 and overlay the same
		/// four bytes.
		/// </summary>
		[StructLayout(LayoutKind.Explicit,Size=80)]
		public struct INTERNET_CACHE_ENTRY_INFOA 
        {
			[FieldOffset(0)]
			public uint dwStructSize;
			[FieldOffset(4)]
			public IntPtr lpszSourceUrlName;
			[FieldOffset(8)]
			public IntPtr lpszLocalFileName;
			[FieldOffset(12)]
			public uint CacheEntryType;
			[FieldOffset(16)]
			public uint dwUseCount;
			[FieldOffset(20)]
			public uint dwHitRate;
			[FieldOffset(24)]
			public uint dwSizeLow;
			[FieldOffset(28)]
			public uint dwSizeHigh;
			[FieldOffset(32)]
			public System.Runtime.InteropServices.FILETIME LastModifiedTime;
			[FieldOffset(40)]
			public System.Runtime.InteropServices.FILETIME ExpireTime;
			[FieldOffset(48)]
			public System.Runtime.InteropServices.FILETIME LastAccessTime;
			[FieldOffset(56)]
			public System.Runtime.InteropServices.FILETIME LastSyncTime;
			[FieldOffset(64)]
			public IntPtr lpHeaderInfo;
			[FieldOffset(68)]
			public uint dwHeaderInfoSize;
			[FieldOffset(72)]
			public IntPtr lpszFileExtension;
			[FieldOffset(76)]
			public uint dwReserved;
			[FieldOffset(76)]
			public uint dwExemptDelta;
		}
		
		/// <summary>
		/// Every import sets SetLastError so ClearAll can read the failure code with
		/// Marshal.GetLastWin32Error after each call.
		/// </summary>
		[DllImport(@"wininet",
			 SetLastError=true,
			 CharSet=CharSet.Auto, EntryPoint="FindFirstUrlCacheGroup",
			 CallingConvention=CallingConvention.StdCall)]
		public static extern IntPtr FindFirstUrlCacheGroup (
			int dwFlags,
			int dwFilter,
			IntPtr lpSearchCondition,
			int dwSearchCondition,
			ref long lpGroupId,
			IntPtr lpReserved);

		[DllImport(@"wininet",
			 SetLastError=true,
			 CharSet=CharSet.Auto, EntryPoint="FindNextUrlCacheGroup",
			 CallingConvention=CallingConvention.StdCall)]
		public static extern bool FindNextUrlCacheGroup (
			IntPtr hFind,
			ref long lpGroupId,
			IntPtr lpReserved);

		[DllImport(@"wininet",
			 SetLastError=true,
			 CharSet=CharSet.Auto, EntryPoint="DeleteUrlCacheGroup",
			 CallingConvention=CallingConvention.StdCall)]
		public static extern bool DeleteUrlCacheGroup (
			long GroupId,
			int dwFlags,
			IntPtr lpReserved);



		/// <summary>
		/// Binds the ANSI entry point by name; the size argument is in/out, taking the buffer
		/// capacity and returning the size the entry needs.
		/// </summary>
		[DllImport(@"wininet",
			 SetLastError=true,
			 CharSet=CharSet.Auto, EntryPoint="FindFirstUrlCacheEntryA",
			 CallingConvention=CallingConvention.StdCall)]
		public static extern IntPtr FindFirstUrlCacheEntry(
			[MarshalAs(UnmanagedType.LPTStr)] 
			string lpszUrlSearchPattern, 
			IntPtr lpFirstCacheEntryInfo, 
			ref int lpdwFirstCacheEntryInfoBufferSize);

		[DllImport(@"wininet",
			 SetLastError=true,
			 CharSet=CharSet.Auto, EntryPoint="FindNextUrlCacheEntryA",
			 CallingConvention=CallingConvention.StdCall)]
		public static extern bool FindNextUrlCacheEntry(
			IntPtr hFind,
			IntPtr lpNextCacheEntryInfo, 
			ref int lpdwNextCacheEntryInfoBufferSize);

		[DllImport(@"wininet",
			 SetLastError=true,
			 CharSet=CharSet.Auto, EntryPoint="DeleteUrlCacheEntryA",
			 CallingConvention=CallingConvention.StdCall)]
		public static extern bool DeleteUrlCacheEntry(
			IntPtr lpszUrlName);

		//lpszUrlName La dirección URL de la entrada de caché que se debe eliminar.
		
		public DeleteCache()
		{
			
		}
		
		/// <summary>
		/// Runs two phases in order, groups then entries; the entry phase reuses hGroupID to hold
		/// the entry search handle.
		/// </summary>
		public void ClearAll()
		{
			long GroupId=0;
			int firstcachEntry=0;
			int buffer=0;
			IntPtr firstentryInfo=IntPtr.Zero;
			INTERNET_CACHE_ENTRY_INFOA pEntry;
			bool gotpEntry=false;
			IntPtr hGroupID=IntPtr.Zero;

			hGroupID=FindFirstUrlCacheGroup(0,0,IntPtr.Zero,0,ref GroupId,IntPtr.Zero);
			// Both operands of the non-short-circuit & are evaluated; the method returns before
			// touching any group when a handle came back and the last error is 259.
			if(hGroupID!=IntPtr.Zero & 259 == Marshal.GetLastWin32Error())return;
			do 
			{			
				// Checked before each delete, so a search that reported 259 or 2 ends the loop
				// before a group is deleted.
				if(259 == Marshal.GetLastWin32Error() || 2 == Marshal.GetLastWin32Error())
				{
					break;
				}
				else
				{
					gotpEntry=DeleteUrlCacheGroup(GroupId,2,IntPtr.Zero); //2 CACHEGROUP_FLAG_FLUSHURL_ONDELETE
						if(!gotpEntry)
						{
							gotpEntry=FindNextUrlCacheGroup(hGroupID,ref GroupId,IntPtr.Zero);
						}
				}
			}while(gotpEntry || 259 != Marshal.GetLastWin32Error() && 2 != Marshal.GetLastWin32Error());

			// The first call passes no buffer and a size of 0, only to get the needed byte count
			// written into firstcachEntry.
			firstentryInfo=FindFirstUrlCacheEntry(null,IntPtr.Zero,ref firstcachEntry);
			if(firstentryInfo!=IntPtr.Zero & 259 == Marshal.GetLastWin32Error())return;

			// buffer keeps the real capacity of the allocation, because firstcachEntry is
			// overwritten by every find call.
			buffer=firstcachEntry;
			firstentryInfo=Marshal.AllocHGlobal(buffer);
			hGroupID=FindFirstUrlCacheEntry(null,firstentryInfo,ref firstcachEntry);


			while(true)
			{
				// Copies the unmanaged bytes into a managed struct; lpszSourceUrlName stays a
				// pointer into the unmanaged buffer, so the buffer must not be freed or
				// reallocated before the delete below.
				pEntry = (INTERNET_CACHE_ENTRY_INFOA)Marshal.PtrToStructure(firstentryInfo, typeof(INTERNET_CACHE_ENTRY_INFOA));
				if(259 == Marshal.GetLastWin32Error())
				{
					break;
				}
				else
				{
					// Resets the in/out size to the current capacity before each call, since the
					// last call may have left a different value there.
					firstcachEntry=buffer;
					gotpEntry=DeleteUrlCacheEntry(pEntry.lpszSourceUrlName) ;
					if(!gotpEntry)
					{
						gotpEntry=FindNextUrlCacheEntry(hGroupID,firstentryInfo,ref firstcachEntry);
					}
					if(!gotpEntry && 259 == Marshal.GetLastWin32Error())break;

					// When the next entry does not fit, the call reports the larger size; the
					// buffer grows to exactly that many bytes and the fetch is retried, e.g. a
					// 600-byte buffer and a 900-byte entry give a 900-byte buffer.
					if(!gotpEntry)
					{
						if(firstcachEntry > buffer)
						{
							buffer = firstcachEntry;
							firstentryInfo=Marshal.ReAllocHGlobal(firstentryInfo,(IntPtr)buffer);
							gotpEntry = FindNextUrlCacheEntry(hGroupID,firstentryInfo,ref firstcachEntry);
						}
					}
				} 
			}
			// Frees the single unmanaged buffer, the original or its reallocated copy, that all
			// entry calls shared.
			Marshal.FreeHGlobal(firstentryInfo);
		}
	}
}
