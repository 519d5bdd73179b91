/*
 * Loads driver limits (a maximum tag count and a maximum EXT file size) from an XML file beside
 * the assembly, keeping defaults otherwise. The constructor sets the defaults first, then reads
 * the file into CEtherNetIPNativeSettings and copies each value only if it is in range.
 */
using System;
using System.Xml;
using System.IO;
using System.Xml.Serialization;
using System.Reflection;


namespace BradeVel.Drivers.ROC_ETIP
{
	public class XMLFile
	{
		public const int TAG_COUNT_DEFAULT	= 65535;
		public const int TAG_COUNT_MIN		= 1;
		public const int TAG_COUNT_MAX		= 65535;

		public const string XML_FILE_NAME	= "ROC_ETIP.xml";
		public int  m_MaxTagCount;
		public uint m_ulMaxEXTFileSize;

		public XMLFile()
		{
			m_MaxTagCount       = TAG_COUNT_DEFAULT;
			m_ulMaxEXTFileSize  = 512 * 1024;		// 512 kbytes, max EXT file size

			GetEtherNetIPNativeSettings();
		}

		private void GetEtherNetIPNativeSettings()
		{
			Assembly mAssembly;
			mAssembly = Assembly.GetAssembly(this.GetType());
			// The path is the folder of the assembly holding this object's runtime type, followed
			// by the fixed file name.
			string xmlFileName = String.Format("{0}{1}", Path.GetDirectoryName(mAssembly.Location), Path.DirectorySeparatorChar) + XML_FILE_NAME;
			if(File.Exists(xmlFileName) == true)
			{
				FileStream stream;
				XmlSerializer serializer = new XmlSerializer(typeof(CEtherNetIPNativeSettings));
				stream = new FileStream(xmlFileName, FileMode.Open, FileAccess.Read);
				CEtherNetIPNativeSettings iNP;
				try
				{
					iNP = (CEtherNetIPNativeSettings)serializer.Deserialize(stream);
				}
				catch
				{
					// If the file cannot be deserialized, both defaults stay unchanged.
					stream.Close();
					return;
				}
				stream.Close();
				if((iNP.MaxTagCount >= TAG_COUNT_MIN) && (iNP.MaxTagCount <= TAG_COUNT_MAX))
				{
					m_MaxTagCount = iNP.MaxTagCount;
				}
				// The file gives kbytes, accepted from 5 to 1024; for example, 64 becomes 65536
				// bytes. A missing element reads as 0 and keeps the default.
				if((iNP.MaxEXTFileSize >= 5) && (iNP.MaxEXTFileSize <= 1024))
				{
					m_ulMaxEXTFileSize = iNP.MaxEXTFileSize * 1024;			// xml value in kbytes
				}
			}
		}
		#region XML Reader / Writer
		[XmlRoot("EtherNetIPNativeSettings")]
		public class CEtherNetIPNativeSettings
		{
			[XmlElement("MaxTagCount")]
			public int	MaxTagCount;
			[XmlElement("MaxEXTFileSize")]
			public uint	MaxEXTFileSize;
		}
		#endregion 

	}
}
