using System;
using System.IO;
using BradeVel.BaseClasses.EditDriver;

namespace BradeVel.Drivers.ROC_ETIP
{
	/// <summary>
	/// The EXT file of a project holds its IOI files, in slots for the user-defined models. Each
	/// slot has a file name (kept in upper case), a use count and the IOI data; a slot is in use
	/// while its count is above 0. It is read once and kept in memory until SaveEXTFile.
	/// </summary>
	public class EXTFile
	{
		public const string EXT_FILE_NAME	= "ROC_ETIP.ext";
		public const int MODEL_MAX			= 35;
		public uint m_ulMaxEXTFileSize;

		private string		m_strFileName	= null;
		private string[]	m_strIOIFileNames	= new string[MODEL_MAX + 1];
		private int[]		m_Counters		= new int[MODEL_MAX + 1];
		private byte[][]	m_IOIData		= new byte[MODEL_MAX + 1][];

		/// <summary>
		/// Reads the EXT file in the project's folder the first time; later calls keep what is in
		/// memory.
		/// </summary>
		public bool LoadEXTFile(DriverAPI api, int MaxModel)
		{
			if (m_strFileName != null)
			{
				return true;
			}
			m_strFileName = Path.Combine(api.Folder, EXT_FILE_NAME);
			if (!File.Exists(m_strFileName))
			{
				return true;
			}
			using (BinaryReader br = new BinaryReader(File.OpenRead(m_strFileName)))
			{
				int Count = br.ReadInt32();
				for (int no = 0; no < Count; no++)
				{
					int Model = br.ReadInt32();
					string IOIFileName = br.ReadString();
					int Counter = br.ReadInt32();
					byte[] Data = br.ReadBytes(br.ReadInt32());
					if (Model <= MaxModel)
					{
						SetEXTModelInfo(Model, IOIFileName, Counter);
						m_IOIData[Model] = Data;
					}
				}
			}
			return true;
		}

		public bool SaveEXTFile()
		{
			File.WriteAllBytes(m_strFileName, GetImage());
			return true;
		}

		/// <returns>true when the slot is in use</returns>
		public bool GetEXTModelInfo(int Model, out string IOIFileName, out int Counter)
		{
			IOIFileName = m_strIOIFileNames[Model];
			Counter     = m_Counters[Model];
			return Counter > 0;
		}

		public bool SetEXTModelInfo(int Model, string IOIFileName, int Counter)
		{
			m_strIOIFileNames[Model] = IOIFileName.ToUpper();
			m_Counters[Model]        = Counter;
			return true;
		}

		public void GetExtFileData(int Model, out byte[] Data)
		{
			Data = (m_IOIData[Model] != null) ? m_IOIData[Model] : new byte[0];
		}

		public void SetExtFileData(int Model, byte[] Data)
		{
			m_IOIData[Model] = Data;
		}

		/// <summary>Drops the IOI data and frees the slot</summary>
		public void DeleteExtFileData(int Model)
		{
			m_IOIData[Model]  = null;
			m_Counters[Model] = 0;
		}

		/// <summary>
		/// Tells whether the EXT file, with the data of this slot at ulSize bytes, stays within
		/// m_ulMaxEXTFileSize.
		/// </summary>
		public bool CheckEXTFileSize(int Model, uint ulSize)
		{
			byte[] Data;
			GetExtFileData(Model, out Data);
			return GetImage().Length - Data.Length + ulSize <= m_ulMaxEXTFileSize;
		}

		/// <summary>The file's bytes: the count of slots in use, then model, name, count and data of each</summary>
		private byte[] GetImage()
		{
			MemoryStream ms = new MemoryStream();
			BinaryWriter bw = new BinaryWriter(ms);
			string IOIFileName;
			int Counter;
			bw.Write(0);
			int Count = 0;
			for (int Model = 0; Model <= MODEL_MAX; Model++)
			{
				if (GetEXTModelInfo(Model, out IOIFileName, out Counter))
				{
					byte[] Data;
					GetExtFileData(Model, out Data);
					bw.Write(Model);
					bw.Write(IOIFileName);
					bw.Write(Counter);
					bw.Write(Data.Length);
					bw.Write(Data);
					Count++;
				}
			}
			bw.Seek(0, SeekOrigin.Begin);
			bw.Write(Count);
			bw.Flush();
			return ms.ToArray();
		}
	}
}
