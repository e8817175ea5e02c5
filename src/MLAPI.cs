using System;
using System.Runtime.InteropServices;

namespace LanleFen
{
	public class MLAPI
	{
		public MLAPI()
		{
		}

		// error codes returned by mlapi.dll
		public const int EDOWNLOADCANCELED = -10;
		public const int EREGMCCERROR = -9;
		public const int EREGNOREGIONS = -8;
		public const int EREGARRAYMISMATCH = -7;
		public const int EREGNOINTERNET = -6;
		public const int EREGINVALIDID = -5;
		public const int EMMCINVALID = -4;
		public const int EMMCNOTPRESENT = -3;
		public const int EMMCNOTINIT = -2;
		public const int EUNKNOWN = -1;
		public const int EOK = 0;

		/// <summary>
		/// Query for mmc card presence.
		/// </summary>
		/// <returns>MLAPI_RESULT as defined above</returns>
		[DllImport("mlapi.dll", EntryPoint="mmc_init_card")]
		public static extern int InitCard();

		/// <summary>
		/// Query free space on data mmc card.
		/// </summary>
		/// <returns>Free space on MMC.</returns>
		[DllImport("mlapi.dll", EntryPoint="mmc_get_kb_available")]
		public static extern int GetKbAvailable();

		/// <summary>
		/// Remove all map data from MMC for this product.
		/// </summary>
		/// <returns>MLAPI_RESULT as defined above</returns>
		[DllImport("mlapi.dll", EntryPoint="mmc_clear_maps")]
		public static extern int RemoveMapData();

		// Start a query to find valid data packages for the product.
		[DllImport("mlapi.dll", EntryPoint="reg_query_regions")]
		public static extern int QueryRegions( uint parent_id,
			[MarshalAs(UnmanagedType.LPStr)]
			string language_code);


		// Get the total number of regions returned by the last query.
		[DllImport("mlapi.dll", EntryPoint="reg_get_regions_num")]
		public static extern uint GetRegionsNum();


		// Populate region_list with GetRegionsNum() valid regions.
		[DllImport("mlapi.dll", EntryPoint="reg_unmarshall_regions")]
		public static extern int UnmarshallRegions
			([ 	In, 
				Out,
				MarshalAs (UnmanagedType.LPArray)] 
			MLAPI.RegionInfo[] regions, 
			int regions_size);


		// Retrieve data from server.
		[DllImport("mlapi.dll", EntryPoint="reg_do_mmc_transfer")]
		public static extern int DoMMCTransfer(uint region_id);


		[DllImport("mlapi.dll", EntryPoint="reg_last_bytes_downloaded")]
		public static extern ulong GetLastBytesDownloaded();


		// Cancel download
		[DllImport("mlapi.dll", EntryPoint="reg_cancel_download")]
		public static extern void CancelDownload();

		/// <summary>
		/// The field order and types must match the native struct exactly. Unicode with
		/// SizeConst=256 gives a fixed inline buffer of 256 UTF-16 characters, which is 512 bytes.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
		public struct RegionInfo 
		{
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=256)]
			public string name;
			public uint id;
			public uint parentId;
			public ulong byteSize;
			public uint canDownload;
			public uint hasSubRegions;
		};


		/// <summary>
		/// Matches Comparison&lt;RegionInfo&gt; for Array.Sort or List.Sort. String.Compare is
		/// culture-sensitive, and a null name sorts first.
		/// </summary>
		public static int CompareRegionsAZ(RegionInfo l, RegionInfo r)
		{
			return String.Compare(l.name, r.name);
		}


	}
}
