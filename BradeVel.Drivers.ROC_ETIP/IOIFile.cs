using System;
using System.IO;
using System.Resources;
using System.Reflection;
using System.Collections;
using System.Windows.Forms;

namespace BradeVel.Drivers.ROC_ETIP
{
    /// <summary>
    ///This class handles the downloading format for ROC_ETIP driver.
    ///The downloading file is called IOI file.
    ///This class will create IOI file reading from internal data
    ///and can save internal data into IOI file.
    /// </summary>
    public class IOIFile
    {
        /// <summary>This constants defines the header size</summary>
        private const int IOI_HEADER_SIZE = 80;

        /// <summary>This constants defines the header base</summary>
        private const int IOI_HEADER_BASE = 0;

        /// <summary>This constants defines the Model offset</summary>
        private const int IOI_HEADER_MODEL_OFFSET = 0;

        /// <summary>This constants defines the Counter offset</summary>
        private const int IOI_HEADER_COUNTER_OFFSET = 2;

        /// <summary>This constants defines the Name offset</summary>
        private const int IOI_HEADER_NAME_OFFSET = 4;

        /// <summary>This constants defines the Size offset</summary>
        private const int IOI_HEADER_SIZE_OFFSET = 68;

        /// <summary>This constants defines the Entry Count offset</summary>
        private const int IOI_HEADER_ENTRY_COUNT_OFFSET = 72;

        /// <summary>This constants defines the Data Count offset</summary>
        private const int IOI_HEADER_DATA_COUNT_OFFSET = 74;

        /// <summary>This constants defines the Data Size offset</summary>
        private const int IOI_HEADER_DATA_SIZE_OFFSET = 76;

        /// <summary>This constants defines the Data Type base</summary>
        private const int IOI_DATA_TYPE_BASE = 80;

        /// <summary>This constants defines the Data Type size</summary>
        private const int IOI_DATA_TYPE_SIZE = 44;

        /// <summary>This constants defines the Data Type This Sub Item Count offset</summary>
        private const int IOI_DATA_THIS_SUB_ITEM_COUNT_OFFSET = 0;

        /// <summary>This constants defines the Data Type Total Sub Item Count offset</summary>
        private const int IOI_DATA_TOTAL_SUB_ITEM_COUNT_OFFSET = 2;

        /// <summary>This constants defines the Data Type Name offset</summary>
        private const int IOI_DATA_TYPE_NAME_OFFSET = 4;

        /// <summary>This constants defines the Data Type Sub Item size</summary>
        private const int IOI_DATA_TYPE_SUB_ITEM_SIZE = 56;

        /// <summary>This constants defines the Sub Item Data Type offset</summary>
        private const int IOI_SUB_ITEM_DATA_TYPE_OFFSET = 0;

        /// <summary>This constants defines the Sub Item Dimension 0 offset</summary>
        private const int IOI_SUB_ITEM_DIM0_OFFSET = 4;

        /// <summary>This constants defines the Sub Item Dimension 1 offset</summary>
        private const int IOI_SUB_ITEM_DIM1_OFFSET = 8;

        /// <summary>This constants defines the Sub Item Dimension 2 offset</summary>
        private const int IOI_SUB_ITEM_DIM2_OFFSET = 12;

        /// <summary>This constants defines the Sub Item Name offset</summary>
        private const int IOI_SUB_ITEM_NAME_OFFSET = 16;

        /// <summary>This constants defines the Entry size</summary>
        private const int IOI_ENTRY_SIZE = 24;

        /// <summary>This constants defines the Entry Device Code offset</summary>
        private const int IOI_ENTRY_DEVICE_CODE_OFFSET = 0;

        /// <summary>This constants defines the Entry Layer offset</summary>
        private const int IOI_ENTRY_LAYER_OFFSET = 2;

        /// <summary>This constants defines the Entry Data Type offset</summary>
        private const int IOI_ENTRY_DATA_TYPE_OFFSET = 4;

        /// <summary>This constants defines the Entry Tag Name Length offset</summary>
        private const int IOI_ENTRY_TAG_LENGTH_OFFSET = 6;

        /// <summary>This constants defines the Entry Dimension 0 offset</summary>
        private const int IOI_ENTRY_DIM0_OFFSET = 8;

        /// <summary>This constants defines the Entry Dimension 1 offset</summary>
        private const int IOI_ENTRY_DIM1_OFFSET = 12;

        /// <summary>This constants defines the Entry Dimension 2 offset</summary>
        private const int IOI_ENTRY_DIM2_OFFSET = 16;

        /// <summary>This constants defines the Entry Tag Name Pointer offset</summary>
        private const int IOI_ENTRY_TAG_POINTER_OFFSET = 20;

        /// <summary>Constant value for Data Type Int</summary>
        public const int IOI_DATA_TYPE_INT = 0;

        /// <summary>Constant value for Data Type Real</summary>
        public const int IOI_DATA_TYPE_REAL = 1;

        /// <summary>Constant value for Data Type Dint</summary>
        public const int IOI_DATA_TYPE_DINT = 2;

        /// <summary>Constant value for Data Type Sint</summary>
        public const int IOI_DATA_TYPE_SINT = 3;

        /// <summary>Constant value for Data Type Bool</summary>
        public const int IOI_DATA_TYPE_BOOL = 4;

        /// <summary>The length of the longest String for the name</summary>
        public const int IOI_DATA_TYPE_NAME_MAX = 40;

        /// <summary>The length of the longest String for the name</summary>
        public const int IOI_FILENAME_MAX = 32;

        /// <summary>Table of the standard Data Types</summary>
        public IOIEntry[] m_stDataTypeEntryListImage;

        /// <summary>The quantity of the standard Data Types.</summary>
        public int m_StandardDataTypesCount;

        /// <summary>Raw data of IOI file.</summary>
        private byte[] m_IOIData;

        /// <summary>Pointer to the Entry list</summary>
        private int m_IOIEntryBase;
        
        /// <summary>Pointer to EXTFile object.</summary>
        private EXTFile m_EXTFile;

        /// <summary>The model</summary>
        private ushort m_usModel;

        /// <summary>The counter</summary>
        private ushort m_usCounter;

        /// <summary>The name of IOI file</summary>
        private char[] m_chIOIFileName;

        /// <summary>Table of the standard Data Types defined</summary>
        private string[][] m_strStandardDataTypes
            = {new string[]{"INT"},
               new string[]{"REAL"},
               new string[]{"DINT"},
               new string[]{"SINT"},
               new string[]{"BOOL"},
               new string[]{"TIMER",
									"PRE","DINT",
									"ACC","DINT",
									"EN","BOOL",
									"TT","BOOL",
									"DN","BOOL",
									"FS","BOOL",
									"LS","BOOL",
									"OV","BOOL",
									"ER","BOOL"},
               new string[]{"COUNTER",
									"PRE","DINT",
									"ACC","DINT",
									"CU","BOOL",
									"CD","BOOL",
									"DN","BOOL",
									"OV","BOOL",
									"UN","BOOL"},
               new string[]{"STRING",
								"LEN","DINT",
								"DATA","SINT[82]"},
               new string[]{"CONTROL",
									"LEN","DINT",
									"POS","DINT",
									"EN","BOOL",
									"EU","BOOL",
									"DN","BOOL",
									"EM","BOOL",
									"ER","BOOL",
									"UL","BOOL",
									"IN","BOOL",
									"FD","BOOL"}
          };

        /// <summary>Table of the Data Types defined</summary>
        private string[] m_strDataTypeList;

        /// <summary>Hash table of the Data Types defined</summary>
        public Hashtable m_TblDataTypes;

        /// <summary>The number of Entriesy</summary>
		public int m_IOIEntryCount;

        /// <summary>An array of the IOIEntry.</summary>
		public IOIEntry[] m_IOIEntryList;

        /// <summary>The number of Data Types</summary>
		public int m_DataTypeCount;

        /// <summary>An array of the Data Types.</summary>
		public IOIDataType[] m_stDataTypeList;

        /// <summary>Resource manager</summary>
        private ResourceManager m_rmString;

		/// <summary>
		/// Class constructor
		/// </summary>
		public IOIFile()
		{
			m_IOIEntryCount  = 0;
			m_IOIEntryBase   = 0;
			m_EXTFile   = null;
			m_TblDataTypes = new Hashtable();
			m_stDataTypeList = null;
            // The file name buffer holds the 32 UTF-16 characters of the header name field.
            m_chIOIFileName = new char[IOI_FILENAME_MAX];

            // Messages come from the "String" resource in this class's namespace.
            string strResource = string.Format("{0}.String", this.GetType().Namespace);
            m_rmString = new ResourceManager(strResource, Assembly.GetExecutingAssembly());
        }

        #region Public Functions


		/// <summary>
		/// Method to initilize and read the IOI Information.
		/// </summary>
		/// <param name="ExtFile">Pointer to EXTFile object.</param>
		/// <param name="usModel">The model.</param>
		/// <returns>Successful or not.</returns>
		///	This function reads the EXT file and loads the IOI into memory.
		/// It extracts the standard Data Types
		/// It then reads the complete set of Data Types.
		/// Each Data Type has its sub-items defined.
		/// Finally the Entries Descriptiom is read.
		/// An Entry is the physical tag name in the ROC.
		/// Each Entry can be a variable of a complex structure.
		/// The sub-items of the Entry describe its data Type.
		public bool Initialize(EXTFile ExtFile,ushort usModel)
		{
			m_EXTFile   = ExtFile;
			m_usModel    = usModel;

			//read the IOI data into memory depending on the Model(GTA)
			m_EXTFile.GetExtFileData(usModel, out m_IOIData);

			//get the number of Entries defined
			ulong iLength = (ulong)m_IOIData.Length;
			// The file must reach past the 4-byte size field at offset 68. Shorter data is treated
			// as having no file at all.
			if (iLength <= (ulong)(IOI_HEADER_SIZE_OFFSET + 4))
			{
                MessageBox.Show(m_rmString.GetString("IOI_MSG_NO_IOI_FILE"),
                    m_rmString.GetString("IOI_TITLE_NO_IOI_FILE"));
				return false;
			}
            
            //Get file name
            m_usCounter = BitConverter.ToUInt16(m_IOIData, IOI_HEADER_COUNTER_OFFSET);

            int i;
            for (i = 0; i < IOI_FILENAME_MAX; i++)
            {
                m_chIOIFileName[i] = BitConverter.ToChar(m_IOIData, IOI_HEADER_NAME_OFFSET + i * 2);
            }

            //get the number of Entries
			m_IOIEntryCount = BitConverter.ToUInt16(m_IOIData, IOI_HEADER_ENTRY_COUNT_OFFSET);
			// Zero entries is only reported, and loading goes on with an empty list.
			if (m_IOIEntryCount == 0)
			{
                MessageBox.Show(m_rmString.GetString("IOI_MSG_NO_TAGS"),
                    m_rmString.GetString("IOI_TITLE_NO_TAGS"));
			}

			//get the number of Data Types
			m_DataTypeCount = BitConverter.ToUInt16(m_IOIData, IOI_HEADER_DATA_COUNT_OFFSET);
			uint ulIOIDataSize  = BitConverter.ToUInt32(m_IOIData, IOI_HEADER_DATA_SIZE_OFFSET);

			//calculate the pointer to the Entry list.
			m_IOIEntryBase  = IOI_DATA_TYPE_BASE + (int)ulIOIDataSize;
			//prepare to read the Data Types
			int		iPointer     = IOI_DATA_TYPE_BASE;
			// All data type headers come first and are followed by every sub-item record in the
			// same type order. The sub-item pointer therefore starts after DataTypeCount*44 bytes
			// and runs on across all types.
			int		i_Data_Type_Sub_Item_Pointer = iPointer + IOI_DATA_TYPE_SIZE * m_DataTypeCount;
            
            m_stDataTypeList = new IOIDataType[m_DataTypeCount];
            //read the number of Data Types
			for (int i_Data_Type = 0; i_Data_Type < m_DataTypeCount; i_Data_Type++)
			{
				//read the Data Type Name
				char cData;
				string		sDataTypeName="";
				for (int i_Character = 0; i_Character < IOI_DATA_TYPE_NAME_MAX; i_Character++)
				{
					// Names are single-byte and zero-terminated within a 40-byte field, so a full
					// 40-character name has no terminator.
					cData = (char)(m_IOIData[iPointer + IOI_DATA_TYPE_NAME_OFFSET + i_Character]);
					if (cData == '\x0') break;  
					sDataTypeName += cData;
				}

                // If two types share a name, the later index wins in the table.
                m_TblDataTypes[sDataTypeName] = i_Data_Type;
				//get the number of Sub Items
				ushort usThisNoOfSubItems  = BitConverter.ToUInt16(m_IOIData, iPointer + IOI_DATA_THIS_SUB_ITEM_COUNT_OFFSET);
				ushort usTotalNoOfSubItems = BitConverter.ToUInt16(m_IOIData, iPointer + IOI_DATA_TOTAL_SUB_ITEM_COUNT_OFFSET);
                m_stDataTypeList[i_Data_Type].m_strName = sDataTypeName;
				m_stDataTypeList[i_Data_Type].m_usThisNoOfSubItems  = usThisNoOfSubItems;
				m_stDataTypeList[i_Data_Type].m_usTotalNoOfSubItems = usTotalNoOfSubItems;
				m_stDataTypeList[i_Data_Type].m_stSubItems = new IOISubItem[usThisNoOfSubItems];

				//read the Sub Item structure
				for (int i_Data_Type_Sub_Item = 0; i_Data_Type_Sub_Item < usThisNoOfSubItems; i_Data_Type_Sub_Item++)
				{
					//read the Sub Item Type Name
					string		sDataTypeSubItemName="";
					m_stDataTypeList[i_Data_Type].m_stSubItems[i_Data_Type_Sub_Item].m_usDataType     = BitConverter.ToUInt16(m_IOIData, i_Data_Type_Sub_Item_Pointer + IOI_SUB_ITEM_DATA_TYPE_OFFSET); 
					m_stDataTypeList[i_Data_Type].m_stSubItems[i_Data_Type_Sub_Item].m_ulDimension0   = BitConverter.ToUInt32(m_IOIData, i_Data_Type_Sub_Item_Pointer + IOI_SUB_ITEM_DIM0_OFFSET); 
					m_stDataTypeList[i_Data_Type].m_stSubItems[i_Data_Type_Sub_Item].m_ulDimension1   = BitConverter.ToUInt32(m_IOIData, i_Data_Type_Sub_Item_Pointer + IOI_SUB_ITEM_DIM1_OFFSET); 
					m_stDataTypeList[i_Data_Type].m_stSubItems[i_Data_Type_Sub_Item].m_ulDimension2   = BitConverter.ToUInt32(m_IOIData, i_Data_Type_Sub_Item_Pointer + IOI_SUB_ITEM_DIM2_OFFSET); 
					for( int i_Character=0 ;i_Character<IOI_DATA_TYPE_NAME_MAX ;i_Character++ )
					{
						cData = (char)(m_IOIData[i_Data_Type_Sub_Item_Pointer + IOI_SUB_ITEM_NAME_OFFSET + i_Character]);
						if (cData == '\x0') break;  
						sDataTypeSubItemName += cData;
					}
					m_stDataTypeList[i_Data_Type].m_stSubItems[i_Data_Type_Sub_Item].m_strName = sDataTypeSubItemName;
					//advance to the next sub item
					i_Data_Type_Sub_Item_Pointer += IOI_DATA_TYPE_SUB_ITEM_SIZE;			
				}
				//advance to the next type
				iPointer += IOI_DATA_TYPE_SIZE;			
                        
			}

			//read the Entry list.
			m_IOIEntryList = new IOIEntry[m_IOIEntryCount];
			IOIEntry		stIOIEntry;
            for (int i_Entry = 0; i_Entry < m_IOIEntryCount; i_Entry++)
            {
				//read the Entry
				if (GetIOIEntry(i_Entry, out stIOIEntry))
				{
					m_IOIEntryList[i_Entry].m_strTagName		= stIOIEntry.m_strTagName;
					m_IOIEntryList[i_Entry].m_ulDimension0      = stIOIEntry.m_ulDimension0;
					m_IOIEntryList[i_Entry].m_ulDimension1      = stIOIEntry.m_ulDimension1;
					m_IOIEntryList[i_Entry].m_ulDimension2      = stIOIEntry.m_ulDimension2;
					m_IOIEntryList[i_Entry].m_ulTagNameOffset   = stIOIEntry.m_ulTagNameOffset;
					m_IOIEntryList[i_Entry].m_usDataType		= stIOIEntry.m_usDataType;
					m_IOIEntryList[i_Entry].m_usDeviceCode		= stIOIEntry.m_usDeviceCode;
					m_IOIEntryList[i_Entry].m_usLayer			= stIOIEntry.m_usLayer;
					m_IOIEntryList[i_Entry].m_usTagNameLength	= stIOIEntry.m_usTagNameLength;
				}
            }
			
			// Built-in types are taken to be the first nine slots of a loaded file, the same order
			// CreateIOIFile writes them in.
			m_StandardDataTypesCount = m_strStandardDataTypes.Length;
				
						
			return true;
		}


		/// <summary>
		/// Method to read the IOI Entry by index.
		/// </summary>
		/// <param name="Index">Zero-based index of the Entry.</param>
		/// <param name="stIOIEntry">The Entry description obtained.</param>
		/// <returns>Successful or not.</returns>
		///	This method returns an Entry description given its zero-based
		///	index.
		public bool GetIOIEntry(int Index, out IOIEntry	stIOIEntry)
		{
			stIOIEntry.m_strTagName			= "";     
            stIOIEntry.m_ulDimension0 = 0; 
            stIOIEntry.m_ulDimension1 = 0; 
            stIOIEntry.m_ulDimension2 = 0; 
            stIOIEntry.m_ulTagNameOffset = 0; 
            stIOIEntry.m_usDataType = 0; 
            stIOIEntry.m_usDeviceCode   = 0; 
            stIOIEntry.m_usLayer        = 0; 
            stIOIEntry.m_usTagNameLength = 0; 
 
			// A negative Index is not rejected, and it would read before the entry table.
			if (Index >= m_IOIEntryCount)
			{
				return false;
			}			

			stIOIEntry = new IOIEntry();

			// Entries are fixed 24-byte records that start right after the data type area, so
			// index N lies at base + 24*N.
			int		iEntryPointer = m_IOIEntryBase + Index * IOI_ENTRY_SIZE;
			int		tagNamePointer = m_IOIEntryBase + IOI_ENTRY_SIZE * m_IOIEntryCount;

			//read the entry description
			stIOIEntry.m_usDeviceCode	= BitConverter.ToUInt16(m_IOIData, iEntryPointer + IOI_ENTRY_DEVICE_CODE_OFFSET);
			stIOIEntry.m_usLayer		= BitConverter.ToUInt16(m_IOIData, iEntryPointer + IOI_ENTRY_LAYER_OFFSET);
			stIOIEntry.m_usDataType		= BitConverter.ToUInt16(m_IOIData, iEntryPointer + IOI_ENTRY_DATA_TYPE_OFFSET);
			stIOIEntry.m_usTagNameLength= BitConverter.ToUInt16(m_IOIData, iEntryPointer + IOI_ENTRY_TAG_LENGTH_OFFSET);
			stIOIEntry.m_ulDimension0   = BitConverter.ToUInt32(m_IOIData, iEntryPointer + IOI_ENTRY_DIM0_OFFSET);
			stIOIEntry.m_ulDimension1   = BitConverter.ToUInt32(m_IOIData, iEntryPointer + IOI_ENTRY_DIM1_OFFSET);
			stIOIEntry.m_ulDimension2   = BitConverter.ToUInt32(m_IOIData, iEntryPointer + IOI_ENTRY_DIM2_OFFSET);
			stIOIEntry.m_ulTagNameOffset= BitConverter.ToUInt32(m_IOIData, iEntryPointer + IOI_ENTRY_TAG_POINTER_OFFSET);

			//read the name
			stIOIEntry.m_strTagName = "";
			char		TagNameCharacter;
			for (int i_Name = 0; i_Name < stIOIEntry.m_usTagNameLength; i_Name++)
			{
				// Tag names are read one byte per character from the name area that follows the
				// entry table. The name length comes from the entry, not from a terminator.
				TagNameCharacter = (char)(m_IOIData[tagNamePointer + (int)stIOIEntry.m_ulTagNameOffset + i_Name]);
				stIOIEntry.m_strTagName += TagNameCharacter;
			}

			return true;
		}
        

		/// <summary>
		/// Method to read a Data Type name  by its index.
		/// </summary>
		/// <param name="DataTypeIndex">The index of the desired Data Type.</param>
		/// <param name="strDataType">The name of the Data Type.</param>
		/// <returns>Successful or not.</returns>
		///	This method is used to obtain the name of a Data Type given its zero-based index.
		///	This apply to all Data Types in IOI file.
		///	This method used to obtain standard type or custom type.
		public bool GetDataType(int DataTypeIndex, out string strDataType)
		{
			strDataType = "";

			// The data is read straight from the raw bytes, so types added since Initialize are
			// not seen here.
			if (DataTypeIndex >= m_DataTypeCount)
			{
				return false;
			}

			//read the Data Type Name
			char chData;
			int		iPointer = IOI_DATA_TYPE_BASE + DataTypeIndex * IOI_DATA_TYPE_SIZE + IOI_DATA_TYPE_NAME_OFFSET;
			for (int i_Character = 0; i_Character < IOI_DATA_TYPE_NAME_MAX; i_Character++)
			{
				chData = (char)(m_IOIData[iPointer + i_Character]);
				if (chData == '\x0')
				{
					break;
				}
				strDataType += chData;
			}

			return true;
		}


        /// <summary>
        /// Method create IOI File.
        /// </summary>
        /// <param name="usModel">The model.</param>
        /// <param name="strName">The name.</param>
        /// <param name="usCounter">The counter.</param>
        /// <param name="byFileData">The content of the file.</param>
        /// <returns>Successful or not.</returns>
		///	This method will produce the content of the IOI file
		///	containing the standard Data Types and no Entries.
		/// All standard Data Types defined are copied.
		/// There are defined in the m_strStandardDataTypes array.
		/// At this time there are 9 standard Data Types.
		/// The size of the data type description is calculated.
		/// For each Data Type, its name and number if sub items is saved.
		/// For each Sub Item its name, type and dimensions are recorded.
		/// A problem will occur if the model that is passed is not supported
		/// and the downloading application will not know how to interpret the data.
        public bool CreateIOIFile(ushort usModel,string strName, ushort usCounter,out byte [] byFileData)
        {
			//calculate the size of the IOI file to create
			ushort	iStandardDataTypeCount = (ushort)m_strStandardDataTypes.Length;

            ushort iSubItemCount = 0;
            ushort iEntryCount = 0;
            for (int i_Standard_Data_Type = 0; i_Standard_Data_Type < iStandardDataTypeCount; i_Standard_Data_Type++)
            {
                // Each standard row is a name followed by (member, type) pairs. For example,
                // TIMER's 19 strings give 9 members, and the nine rows together give 41 sub-items.
                iSubItemCount +=
					(ushort)((m_strStandardDataTypes[i_Standard_Data_Type].Length - 1) / 2);
            }

			// calculate the File Header Size
			uint	iDataTypeDescriptionSize = 
                (uint)(iStandardDataTypeCount * IOI_DATA_TYPE_SIZE + 
						iSubItemCount * IOI_DATA_TYPE_SUB_ITEM_SIZE);

            uint	iIOISize = (uint)(IOI_DATA_TYPE_BASE +	//Header
                    iDataTypeDescriptionSize);	//Data Types

			//allocate memory to create data
            byFileData = new byte[iIOISize];


			//first copy the header
			//1.Copy model
            BitConverter.GetBytes(usModel).CopyTo(byFileData, IOI_HEADER_MODEL_OFFSET);

			//2.Copy counter
            BitConverter.GetBytes(usCounter).CopyTo(byFileData, IOI_HEADER_COUNTER_OFFSET);


			//3.Copy Name
            char[] chName = strName.ToCharArray();

            // The name field runs from offset 4 to 68, which is 32 UTF-16 characters. Names longer
            // than 32 characters would overwrite the size field.
            for (int i_Index = IOI_HEADER_NAME_OFFSET; i_Index < IOI_HEADER_SIZE_OFFSET; i_Index++)
            {
                byFileData[i_Index] = 0x00;
            }

            for (int i_Index = 0; i_Index < chName.Length; i_Index++)
            {
				ushort	chData;
                chData = chName[i_Index];
                BitConverter.GetBytes(chData).CopyTo(byFileData, IOI_HEADER_NAME_OFFSET + i_Index * 2);
            }
            


			//4.Copy Size
			uint	iSize = (uint)(iIOISize - (IOI_HEADER_SIZE_OFFSET + 4));
            BitConverter.GetBytes(iSize).CopyTo(byFileData, IOI_HEADER_SIZE_OFFSET);

			//5.copy the number of Entries
            BitConverter.GetBytes(iEntryCount).CopyTo(byFileData,IOI_HEADER_ENTRY_COUNT_OFFSET);

			//6.copy the number of Data Types
			BitConverter.GetBytes(iStandardDataTypeCount).CopyTo(byFileData,IOI_HEADER_DATA_COUNT_OFFSET);

			//7.copy the Data Type Description Size
            BitConverter.GetBytes(iDataTypeDescriptionSize).CopyTo(byFileData, IOI_HEADER_DATA_SIZE_OFFSET);


			//copy the Data Types
			ushort	iThisNoOfSubItems;
            ushort	iTotalNoOfSubItems;

			int		iPointer = IOI_DATA_TYPE_BASE;
            int     j;
			char[]	chSubItemName;
		
            m_strDataTypeList = new string[iStandardDataTypeCount];

            for (int iTypeIndex = 0; iTypeIndex < iStandardDataTypeCount; iTypeIndex++)
            {

				//calculate the number of Sub Items
				iThisNoOfSubItems =			
                    iTotalNoOfSubItems = 
						(ushort)((m_strStandardDataTypes[iTypeIndex].Length - 1) / 2);

				//copy the number of Sub Items
                BitConverter.GetBytes(iThisNoOfSubItems).CopyTo(byFileData, iPointer + IOI_DATA_THIS_SUB_ITEM_COUNT_OFFSET);
                BitConverter.GetBytes(iTotalNoOfSubItems).CopyTo(byFileData, iPointer + IOI_DATA_TOTAL_SUB_ITEM_COUNT_OFFSET);
                
                m_strDataTypeList[iTypeIndex] = m_strStandardDataTypes[iTypeIndex][0];

				//save the Data Type name in the table
				m_TblDataTypes[m_strStandardDataTypes[iTypeIndex][0]] = iTypeIndex;
                chSubItemName = m_strStandardDataTypes[iTypeIndex][0].ToCharArray();

				// Names are written one byte per character into a zero-filled buffer, so a name
				// shorter than 40 characters ends with a zero byte.
				for (int iPosition = 0; iPosition < chSubItemName.Length; iPosition++)
					{ byFileData[iPointer+IOI_DATA_TYPE_NAME_OFFSET+iPosition] = (byte)chSubItemName[iPosition]; }

				iPointer += IOI_DATA_TYPE_SIZE;
            }                
                
            //copy Sub Items
			string	strDataTypeName;
			uint	ulDim0;
			uint	ulDim1;
			uint	ulDim2;

			for (int iTypeIndex = 0; iTypeIndex < iStandardDataTypeCount; iTypeIndex++)
            {
				iThisNoOfSubItems = (ushort)((m_strStandardDataTypes[iTypeIndex].Length - 1) / 2);
				for (int iSubItemIndex = 0; iSubItemIndex < iThisNoOfSubItems; iSubItemIndex++)
                {
                    ulDim0 = 0;
                    ulDim1 = 0;
                    ulDim2 = 0;
                    chSubItemName = m_strStandardDataTypes[iTypeIndex][1 + iSubItemIndex * 2].ToCharArray();
                    strDataTypeName = m_strStandardDataTypes[iTypeIndex][2 + iSubItemIndex * 2];

					int		iPositionDimension = m_strStandardDataTypes[iTypeIndex][2 + iSubItemIndex * 2].IndexOf('[');
                    if (iPositionDimension != -1)
                    {
                        //convert the dimension
                        strDataTypeName = m_strStandardDataTypes[iTypeIndex][2 + iSubItemIndex * 2].Substring(0, iPositionDimension);
                        string	strDimension = m_strStandardDataTypes[iTypeIndex][2 + iSubItemIndex * 2].Substring(iPositionDimension + 1);

                        if ((iPositionDimension = strDimension.IndexOf(',')) == -1)
                        {
                            // When the closing bracket is missing, the member is skipped, so its
                            // record stays zero-filled while the counts still include it.
                            if ((iPositionDimension = strDimension.IndexOf(']')) == -1)
                                { continue; }
                            ulDim0 = uint.Parse(strDimension.Substring(0, iPositionDimension));
                        }
                        else
                        {
                            ulDim0 = uint.Parse(strDimension.Substring(0, iPositionDimension));
                            strDimension = strDimension.Substring(iPositionDimension + 1);
                            if ((iPositionDimension = strDimension.IndexOf(',')) != -1)
                            {
                                ulDim1 = uint.Parse(strDimension.Substring(0, iPositionDimension));
                                strDimension = strDimension.Substring(iPositionDimension + 1);
                                if ((iPositionDimension = strDimension.IndexOf(']')) == -1)
                                    { continue; }
                                ulDim2 = uint.Parse(strDimension.Substring(0, iPositionDimension));
                            }
							else
							{
								if ((iPositionDimension = strDimension.IndexOf(']')) == -1)
                                    { continue; }
                                ulDim1 = uint.Parse(strDimension.Substring(0, iPositionDimension));
							}
                        }
                    }
                    else
						{ strDataTypeName = m_strStandardDataTypes[iTypeIndex][2 + iSubItemIndex * 2]; }

                    // Sub-item types are looked up by name, so each standard type may only use
                    // types listed earlier in the table. A member whose type is not found is
                    // skipped without moving the pointer, and the header count is then higher than
                    // what is written.
                    if (m_TblDataTypes.ContainsKey(strDataTypeName))
                    {
                        int iIndex = (int)m_TblDataTypes[strDataTypeName];
                        
                        BitConverter.GetBytes((ushort)iIndex).CopyTo(byFileData, iPointer+IOI_SUB_ITEM_DATA_TYPE_OFFSET);
                        BitConverter.GetBytes(ulDim0).CopyTo(byFileData, iPointer + IOI_SUB_ITEM_DIM0_OFFSET);
                        BitConverter.GetBytes(ulDim1).CopyTo(byFileData, iPointer + IOI_SUB_ITEM_DIM1_OFFSET);
                        BitConverter.GetBytes(ulDim2).CopyTo(byFileData, iPointer + IOI_SUB_ITEM_DIM2_OFFSET);
                        for (j = 0; j < chSubItemName.Length; j++)
                            { byFileData[iPointer + IOI_SUB_ITEM_NAME_OFFSET + j] = (byte)chSubItemName[j]; }
						
						iPointer += IOI_DATA_TYPE_SUB_ITEM_SIZE;
                    }
                }

            }
 			
            // The name table is emptied here, so that Initialize fills it again from the file data.
            m_TblDataTypes = new Hashtable();
			return true;
        }


        /// <summary>
        /// Method to save the data into IOI File.
        /// </summary>
        /// <param name="IOIEntryList">The array of the IOIEntry.</param>
        /// <returns>Successful or not.</returns>
        /// This method will save the data stored in memory into m_IOIData.
        /// This method will save IOI data into EXT.
        public bool SaveIOIFile(IOIEntry[] IOIEntryList)
        {
			//calculate the extended file size
            m_IOIEntryCount = IOIEntryList.Length;
            byte[] data;
			ushort	iDataTypeCount = (ushort)m_stDataTypeList.Length;

            ushort iSubItemCount = 0;
            for (int i_Data_Type = 0; i_Data_Type < iDataTypeCount; i_Data_Type++)
            {
                iSubItemCount +=
                    m_stDataTypeList[i_Data_Type].m_usThisNoOfSubItems;
            }
            // calculate the File Header Size
			ushort[]		iTagNameLength = new ushort[m_IOIEntryCount];
            uint	iTagNameTotalSize = 0;
            for (int i_Entry = 0; i_Entry < m_IOIEntryCount; i_Entry++)
            {
                // Names are stored as one byte per character, so only the low byte of each char is
                // kept.
                iTagNameLength[i_Entry] = (ushort)IOIEntryList[i_Entry].m_strTagName.Length;
                iTagNameTotalSize += iTagNameLength[i_Entry];
            }
            // The name area is padded up to a multiple of 4 bytes. For example, names totalling 10
            // bytes take 12. The padding bytes stay zero.
            if ((iTagNameTotalSize % 4) != 0)
            {
                iTagNameTotalSize += (uint)(4 - iTagNameTotalSize % 4);
            }

            uint	iDataTypeDescriptionSize = 
                (uint)(iDataTypeCount * IOI_DATA_TYPE_SIZE + 
						iSubItemCount * IOI_DATA_TYPE_SUB_ITEM_SIZE);
            uint	iEntryTableSize = (uint)(IOI_ENTRY_SIZE * m_IOIEntryCount);
            uint	iIOISize = (uint)(IOI_DATA_TYPE_BASE +	//Header
                    iDataTypeDescriptionSize +	//Data Types
                    iEntryTableSize +			//Entry
                    iTagNameTotalSize);			//Tag names

            // The size check comes before any buffer is built, so an oversize save leaves the
            // stored file data unchanged.
            if (!m_EXTFile.CheckEXTFileSize(m_usModel, iIOISize))
            {
                MessageBox.Show(m_rmString.GetString("IOI_MSG_FILE_SIZE"),
                    m_rmString.GetString("IOI_TITLE_FILE_SAVE_ERROR"));
                return false;
            }
            //create IOI File data buffer
            data = new byte[iIOISize];


            //first copy the header
			//1.Copy model
            BitConverter.GetBytes(m_usModel).CopyTo(data, IOI_HEADER_MODEL_OFFSET);

			//2.Copy counter
            BitConverter.GetBytes(m_usCounter).CopyTo(data, IOI_HEADER_COUNTER_OFFSET);

			//3.Copy Name
            for (int i_Index = 0; i_Index < m_chIOIFileName.Length; i_Index++)
            {
				ushort	chData;
                chData = m_chIOIFileName[i_Index];
                BitConverter.GetBytes(chData).CopyTo(data, IOI_HEADER_NAME_OFFSET + i_Index * 2);
            }
            
			//4.Copy Size
			uint	iSize = (uint)(iIOISize - (IOI_HEADER_SIZE_OFFSET + 4));
            BitConverter.GetBytes(iSize).CopyTo(data, IOI_HEADER_SIZE_OFFSET);

			//5.copy the number of Entries
            BitConverter.GetBytes(m_IOIEntryCount).CopyTo(data, IOI_HEADER_ENTRY_COUNT_OFFSET);

			//6.copy the number of Data Types
			BitConverter.GetBytes(iDataTypeCount).CopyTo(data, IOI_HEADER_DATA_COUNT_OFFSET);

			//7.copy the Data Type Description Size
            BitConverter.GetBytes(iDataTypeDescriptionSize).CopyTo(data, IOI_HEADER_DATA_SIZE_OFFSET);

			//copy the Data Types
			ushort	iThisNoOfSubItems;
            ushort    iTotalNoOfSubItems;

            int iPointer = IOI_DATA_TYPE_BASE;
            int     j;
			char[]	chSubItemName;
			
            for (int iTypeIndex = 0; iTypeIndex < iDataTypeCount; iTypeIndex++)
            {
				//calculate the number of Sub Items
                iThisNoOfSubItems = m_stDataTypeList[iTypeIndex].m_usThisNoOfSubItems;
                BitConverter.GetBytes(iThisNoOfSubItems).CopyTo(data, iPointer + IOI_DATA_THIS_SUB_ITEM_COUNT_OFFSET);

                iTotalNoOfSubItems = m_stDataTypeList[iTypeIndex].m_usTotalNoOfSubItems;
                BitConverter.GetBytes(iTotalNoOfSubItems).CopyTo(data, iPointer + IOI_DATA_TOTAL_SUB_ITEM_COUNT_OFFSET);

                chSubItemName = m_stDataTypeList[iTypeIndex].m_strName.ToCharArray();
                for (j = 0; j < chSubItemName.Length; j++)
                {
                    data[iPointer + IOI_DATA_TYPE_NAME_OFFSET + j] = (byte)chSubItemName[j];
                }

				iPointer += IOI_DATA_TYPE_SIZE;
            }
                
            //copy Sub Items
			ushort	iSubItemDataType;
			uint	ulDim0; 
			uint	ulDim1;
			uint	ulDim2;

			for (int iTypeIndex = 0; iTypeIndex < iDataTypeCount; iTypeIndex++)
            {
				ulDim0 = 0;ulDim1 = 0;ulDim2 = 0;
				iThisNoOfSubItems = m_stDataTypeList[iTypeIndex].m_usThisNoOfSubItems;
				for (int iSubItemIndex = 0; iSubItemIndex < iThisNoOfSubItems; iSubItemIndex++)
                {
                    chSubItemName = m_stDataTypeList[iTypeIndex].m_stSubItems[iSubItemIndex].m_strName.ToCharArray();
                    iSubItemDataType = m_stDataTypeList[iTypeIndex].m_stSubItems[iSubItemIndex].m_usDataType;
					ulDim0 = m_stDataTypeList[iTypeIndex].m_stSubItems[iSubItemIndex].m_ulDimension0;
					ulDim1 = m_stDataTypeList[iTypeIndex].m_stSubItems[iSubItemIndex].m_ulDimension1;
					ulDim2 = m_stDataTypeList[iTypeIndex].m_stSubItems[iSubItemIndex].m_ulDimension2;

					BitConverter.GetBytes(iSubItemDataType).CopyTo(data, iPointer+IOI_SUB_ITEM_DATA_TYPE_OFFSET);
                    BitConverter.GetBytes(ulDim0).CopyTo(data, iPointer + IOI_SUB_ITEM_DIM0_OFFSET);
                    BitConverter.GetBytes(ulDim1).CopyTo(data, iPointer + IOI_SUB_ITEM_DIM1_OFFSET);
                    BitConverter.GetBytes(ulDim2).CopyTo(data, iPointer + IOI_SUB_ITEM_DIM2_OFFSET);
                   
                    //second copy the sub item name
                    for (j = 0; j < chSubItemName.Length; j++)
                    {
                        data[iPointer + IOI_SUB_ITEM_NAME_OFFSET + j] = (byte)chSubItemName[j];
                    }
                    iPointer += IOI_DATA_TYPE_SUB_ITEM_SIZE;
                }

            }

            // Tag names start right after the entry table. Each entry's offset is relative to that
            // point and grows by the name length, with no terminator, which matches the reading in
            // GetIOIEntry.
            int		iTagNameSpace = iPointer + m_IOIEntryCount * IOI_ENTRY_SIZE;
            uint	iNameOffset = 0;
			ushort	iIndex = 0;
            //copy the IOI Entry List
            for (int i_Entry = 0; i_Entry < m_IOIEntryCount; i_Entry++)
            {
                // Container entries keep the 0xffff marker. All other entries get consecutive
                // device codes from 0 in list order, and any codes passed in are ignored.
                if (IOIEntryList[i_Entry].m_usDeviceCode == 0xffff)
                {
                    BitConverter.GetBytes(IOIEntryList[i_Entry].m_usDeviceCode).CopyTo(data, iPointer);
                }
                else
                {
                    BitConverter.GetBytes(iIndex).CopyTo(data, iPointer);
                    iIndex++;
                }
                //second copy the Layer
                BitConverter.GetBytes(IOIEntryList[i_Entry].m_usLayer).CopyTo(data, iPointer + IOI_ENTRY_LAYER_OFFSET);
                //third copy the Data Type
                BitConverter.GetBytes(IOIEntryList[i_Entry].m_usDataType).CopyTo(data, iPointer + IOI_ENTRY_DATA_TYPE_OFFSET);
                //fourth copy the Dimension
                BitConverter.GetBytes(IOIEntryList[i_Entry].m_ulDimension0).CopyTo(data, iPointer + IOI_ENTRY_DIM0_OFFSET);
                BitConverter.GetBytes(IOIEntryList[i_Entry].m_ulDimension1).CopyTo(data, iPointer + IOI_ENTRY_DIM1_OFFSET);
                BitConverter.GetBytes(IOIEntryList[i_Entry].m_ulDimension2).CopyTo(data, iPointer + IOI_ENTRY_DIM2_OFFSET);
                //fifth copy the Length
                BitConverter.GetBytes(iTagNameLength[i_Entry]).CopyTo(data, iPointer + IOI_ENTRY_TAG_LENGTH_OFFSET);
                //sixth copy the Offset 
                BitConverter.GetBytes(iNameOffset).CopyTo(data, iPointer + IOI_ENTRY_TAG_POINTER_OFFSET);

                //seven copy the TagName name
                char[] chTagName=IOIEntryList[i_Entry].m_strTagName.ToCharArray();

                for (j = 0; j < chTagName.Length; j++)
                {
                    data[iTagNameSpace++] = (byte)chTagName[j];
                    iNameOffset++;
                }
                iPointer += IOI_ENTRY_SIZE;
            }

            m_EXTFile.SetExtFileData(m_usModel, data);

            return true;
        }


		/// <summary>
		/// Method to Add a new Data Type.
		/// </summary>
		/// <param name="strDataType">The complete description of the new Data Type.</param>
		/// <param name="bDataTypeModified">The Data Type will be modified or not.</param>
		/// <param name="NewDataTypeIndex">The index of the new Data Type.</param>
		/// <returns>Successful or not.</returns>
		/// <remarks>Data Types must be enterer into this table in such a way 
		/// that nested references of another data type are resolved. If a new Data Type is added
		/// Usually is appended at the end of the Data Base, however new exceptions may be needed.
		/// New custom types may be added.
		/// This method will append one Data Type to the Data Base.
		/// </remarks>
		public bool AddDataType(string[] strDataType, out bool bDataTypeModified, out int NewDataTypeIndex)
		{
			// initialize flag
			bDataTypeModified = false;
			
			NewDataTypeIndex   = m_DataTypeCount;

            int iDataTypeCount = m_DataTypeCount + 1;

			// Check argument are coreect
			if (strDataType.Length < 3)
			{
                MessageBox.Show(m_rmString.GetString("IOI_MSG_STRUCTURE_FORMAT"),
                    m_rmString.GetString("IOI_TITLE_STRUCTURE_ERROR"));
				return false;
			}

			//Check the name of structure 
			if (!IsValidTagName(strDataType[0]))
     		{
                    MessageBox.Show(m_rmString.GetString("IOI_MSG_ILLEGAL_TAG_NAME"),
                        m_rmString.GetString("IOI_TITLE_STRUCTURE_ERROR"));
                return false;
			}

			if( m_TblDataTypes.ContainsKey(strDataType[0]) )
			{
				DialogResult		result;
                result = MessageBox.Show(m_rmString.GetString("IOI_MSG_STRUCTURE_EXISTS"),
                    m_rmString.GetString("IOI_TITLE_STRUCTURE_WARNING"),
					MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
				// When the user agrees, the existing type is overwritten in its own slot and the
				// type count stays the same. Other types that reference this slot keep pointing at
				// it, and their totals follow the new definition below.
				if(result == DialogResult.Yes)
				{
					NewDataTypeIndex = (int)(m_TblDataTypes[strDataType[0]]);
					iDataTypeCount = m_DataTypeCount;
					bDataTypeModified = true;
				}
				else
				{
					return false;
				}
			}


			//Create complied structure
			int		iSubItemCount = (strDataType.Length - 1) / 2;

			//Sub Item Total Count
			int		iSubItemTotalCount = iSubItemCount;

            // The new list is built in a temporary array, so returning early on a validation error
            // leaves m_stDataTypeList and the count unchanged. A name already added to the table
            // in an earlier step is not rolled back here.
            IOIDataType[] stTempDataTypeList = new IOIDataType[iDataTypeCount];
            m_stDataTypeList.CopyTo(stTempDataTypeList, 0);

			//data type structure
            stTempDataTypeList[NewDataTypeIndex].m_strName = strDataType[0];
            stTempDataTypeList[NewDataTypeIndex].m_stSubItems = new IOISubItem[iSubItemCount];

            //find every sub item
			for (int i_Sub_Item = 0; i_Sub_Item < iSubItemCount; i_Sub_Item++ )
			{
				//SubItem DataType
                string	DataTypeName = strDataType[i_Sub_Item*2+2];

				//check sub item name
				if (! IsValidTagName(strDataType[i_Sub_Item*2+1]))
				{
                    MessageBox.Show(m_rmString.GetString("IOI_MSG_STRUCTURE_NAME"),
                        m_rmString.GetString("IOI_TITLE_STRUCTURE_ERROR"));
					return false;
				}

				int j;
				// Member names must be unique within the structure. The names are compared against
				// the members already filled in this call.
				for ( j = 0 ; j < i_Sub_Item ;j++)
				{
					if (stTempDataTypeList[NewDataTypeIndex].m_stSubItems[j].m_strName  == strDataType[i_Sub_Item*2+1])
					{
                        MessageBox.Show(m_rmString.GetString("IOI_MSG_STRUCTURE_NAME"),
                            m_rmString.GetString("IOI_TITLE_STRUCTURE_ERROR"));
						return false;
					}
				}
                //deal with custom and dimension
                uint ulDim0;
                uint ulDim1;
                uint ulDim2;
                DataTypeName = SplitDataType(DataTypeName, out ulDim0, out ulDim1, out ulDim2);
				
				if (m_TblDataTypes.ContainsKey(DataTypeName) == false)
				{
                    MessageBox.Show(m_rmString.GetString("IOI_MSG_STRUCTURE_DATA_TYPE"),
                        m_rmString.GetString("IOI_TITLE_STRUCTURE_ERROR"));
                    return false;
				}
                // Only one dimension is allowed for members, and BOOL arrays must come in whole
                // 32-bit words, so BOOL[32] is accepted and BOOL[10] is refused.
                if (ulDim1 != 0 || ulDim2 != 0
                    || ((IOI_DATA_TYPE_BOOL == (int)m_TblDataTypes[DataTypeName])
                    && (ulDim0 % 32 != 0)))
                {
                    MessageBox.Show(m_rmString.GetString("IOI_MSG_STRUCTURE_DIMENSION"),
                        m_rmString.GetString("IOI_TITLE_STRUCTURE_ERROR"));
                    return false;
                }
                // This refuses a member whose type is the structure itself or contains it at any
                // depth, so the expansion in GetSubItemEntryList cannot recurse without end.
                if (!IsValidSubElementDataType(strDataType[0], DataTypeName))
                {
                    MessageBox.Show(m_rmString.GetString("IOI_MSG_STRUCTURE_RECURSION"),
                        m_rmString.GetString("IOI_TITLE_STRUCTURE_ERROR"));
                    return false;
                }

                stTempDataTypeList[NewDataTypeIndex].m_stSubItems[i_Sub_Item].m_usDataType
							= (ushort)((int)m_TblDataTypes[DataTypeName]);
                stTempDataTypeList[NewDataTypeIndex].m_stSubItems[i_Sub_Item].m_strName
							=strDataType[i_Sub_Item*2+1];
                stTempDataTypeList[NewDataTypeIndex].m_stSubItems[i_Sub_Item].m_ulDimension0
							= ulDim0;
                stTempDataTypeList[NewDataTypeIndex].m_stSubItems[i_Sub_Item].m_ulDimension1
							= ulDim1;
                stTempDataTypeList[NewDataTypeIndex].m_stSubItems[i_Sub_Item].m_ulDimension2
							= ulDim2;

				// The total count adds each member's own nested total to the direct count. For
				// example, a structure with one TIMER (9 members) and one DINT has total 2 + 9 + 0
				// = 11.
				iSubItemTotalCount += m_stDataTypeList[(int)m_TblDataTypes[DataTypeName]].m_usTotalNoOfSubItems;
            }

			//Sub Item Total Count
            stTempDataTypeList[NewDataTypeIndex].m_usTotalNoOfSubItems = (ushort)iSubItemTotalCount;

			//Sub Item Count
            stTempDataTypeList[NewDataTypeIndex].m_usThisNoOfSubItems = (ushort)iSubItemCount;

			// Structures that hold a redefined type take its new total. The totals are summed again
			// once for each type, which reaches the outermost holder at any depth.
			for (int i_Pass = 0; bDataTypeModified && i_Pass < iDataTypeCount; i_Pass++)
			{
				for (int i_Data_Type = 0; i_Data_Type < iDataTypeCount; i_Data_Type++)
				{
					int iTotal = stTempDataTypeList[i_Data_Type].m_usThisNoOfSubItems;
					foreach (IOISubItem stSubItem in stTempDataTypeList[i_Data_Type].m_stSubItems)
						{ iTotal += stTempDataTypeList[stSubItem.m_usDataType].m_usTotalNoOfSubItems; }
					stTempDataTypeList[i_Data_Type].m_usTotalNoOfSubItems = (ushort)iTotal;
				}
			}

            //fina to DataTypeTable
            m_TblDataTypes[strDataType[0]] = NewDataTypeIndex;

            //save the temp m_stDataTypeList
            m_stDataTypeList = stTempDataTypeList;
            m_DataTypeCount = iDataTypeCount;
			
			return true;
		}

		/// <summary>
		/// Method to write a Data Type with its dimensions, the form SplitDataType reads.
		/// </summary>
		/// <param name="DataTypeIndex">The index of the Data Type.</param>
		/// <returns>The text "Type[d0,d1,d2]"; a dimension is only written when every earlier
		/// dimension is nonzero, and "Type" alone when dimension 0 is.</returns>
		public string JoinDataType(int DataTypeIndex, uint ulDim0, uint ulDim1, uint ulDim2)
		{
			string m = m_stDataTypeList[DataTypeIndex].m_strName;
			if (ulDim0 > 0)
			{
				m += "[" + ulDim0;
				if (ulDim1 > 0)
				{
					m += "," + ulDim1;
					if (ulDim2 > 0)
					{
						m += "," + ulDim2;
					}
				}
				m += "]";
			}
			return m;
		}

        public string SplitDataType(string strDataType, out uint ulDim0, out uint ulDim1, out uint ulDim2)
        {
            ulDim0 = 0;
            ulDim1 = 0;
            ulDim2 = 0;
            string strData = strDataType;
            int iPosition;

            // The dimensions are parsed from a suffix such as "SINT[82]" giving (82,0,0), or
            // "X[2,3,4]" giving (2,3,4). If the closing bracket is missing, the base name is
            // returned with the dimensions parsed so far. A dimension that is no number, or too
            // large for one, gives back the whole text with no dimensions, a name no data type has.
            try
            {
                if ((iPosition = strDataType.IndexOf('[')) != -1)
                {
                    strData = strDataType.Substring(0, iPosition);
                    string strDimension = strDataType.Substring(iPosition + 1);

                    if ((iPosition = strDimension.IndexOf(',')) == -1)
                    {
                        if ((iPosition = strDimension.IndexOf(']')) == -1)
                            return strData;
                        ulDim0 =
							Convert.ToUInt32(strDimension.Substring(0, iPosition));
                    }
                    else
                    {
                        ulDim0 =
							Convert.ToUInt32(strDimension.Substring(0, iPosition));

                        strDimension = strDimension.Substring(iPosition + 1);

                        if ((iPosition = strDimension.IndexOf(',')) == -1)
                        {
                            if ((iPosition = strDimension.IndexOf(']')) == -1)
                                return strData;
                            ulDim1 =
								Convert.ToUInt32(strDimension.Substring(0, iPosition));
                        }
                        else
                        {
                            ulDim1 =
								Convert.ToUInt32(strDimension.Substring(0, iPosition));

                            strDimension = strDimension.Substring(iPosition + 1);

                            if ((iPosition = strDimension.IndexOf(']')) == -1)
                                return strData;

                            ulDim2 =
								Convert.ToUInt32(strDimension.Substring(0, iPosition));
                        }
                    }
                }
            }
            catch (Exception e) when (e is FormatException || e is OverflowException)
            {
                ulDim0 = ulDim1 = ulDim2 = 0;
                return strDataType;
            }
            return strData;
        }

		/// <summary>
		/// Method to Get the sub-item entry list based on the dataType.
		/// </summary>
		/// <param name="stIOIEntry">The description of the Entry.</param>
		/// <returns>The sub-item Entry list.</returns>
		/// <remarks>Based on the Entry, find the dataType and its attached sub item.
		/// Return the sub-item structure.</remarks>
		public IOIEntry[] GetSubItemEntryList(IOIEntry stIOIEntry)
		{
			//The TotalCount
            int iSubItemCount = m_stDataTypeList[stIOIEntry.m_usDataType].m_usTotalNoOfSubItems;

			//get the Sub Item entrylist
			IOIEntry[]	tempCreateIOIEntryList  = new IOIEntry[iSubItemCount];
			int i = 0, iIndex = 0;

			for ( i = 0; i < m_stDataTypeList[stIOIEntry.m_usDataType].m_usThisNoOfSubItems; i++)
			{
				tempCreateIOIEntryList[iIndex].m_strTagName =m_stDataTypeList[stIOIEntry.m_usDataType].m_stSubItems[i].m_strName;
				tempCreateIOIEntryList[iIndex].m_ulDimension0 = m_stDataTypeList[stIOIEntry.m_usDataType].m_stSubItems[i].m_ulDimension0;
				tempCreateIOIEntryList[iIndex].m_ulDimension1 = m_stDataTypeList[stIOIEntry.m_usDataType].m_stSubItems[i].m_ulDimension1;
				tempCreateIOIEntryList[iIndex].m_ulDimension2 = m_stDataTypeList[stIOIEntry.m_usDataType].m_stSubItems[i].m_ulDimension2;
				tempCreateIOIEntryList[iIndex].m_usDataType   = m_stDataTypeList[stIOIEntry.m_usDataType].m_stSubItems[i].m_usDataType;
				// Each level of nesting adds one to the layer. For example, a TIMER member of a
				// layer-0 tag gets layer 1 and its DINT members get layer 2.
				tempCreateIOIEntryList[iIndex].m_usLayer      = (ushort)(stIOIEntry.m_usLayer+1);

				//Has sub item or not
                if (m_stDataTypeList[tempCreateIOIEntryList[iIndex].m_usDataType].m_usThisNoOfSubItems != 0)
				{
					tempCreateIOIEntryList[iIndex].m_usDeviceCode = 0xffff;
					IOIEntry[]	tempSubIOIEntryList = GetSubItemEntryList(tempCreateIOIEntryList[iIndex]);
					iIndex++;
					// The child list is copied right after its parent, so the parent's total count
					// must equal the sum of its direct and nested sub-items, or the copy overruns
					// the array.
					tempSubIOIEntryList.CopyTo(tempCreateIOIEntryList, iIndex);
					iIndex += tempSubIOIEntryList.Length;
				}
				else
				{
					tempCreateIOIEntryList[iIndex].m_usDeviceCode = 0;
					iIndex++;
				}
			}

			return tempCreateIOIEntryList;
		}
        #endregion Public Functions
		#region Local Functions

		/// <summary>
		/// Method to Determines if the tag name is valid.
		/// </summary>
		/// <param name="strTagName">The Tag name.</param>
		/// <returns>Valid or not.</returns>
		///	The length must be between 1 and 40.
		/// The allowed characters are A..Z, a..z, 0..9, _ : [ ]
		/// the first character can not be a number 0..9 or ':'.
		private bool IsValidTagName(string strTagName)
        {
			//check the size
			if(strTagName.Length <= 0)
			{
				return false;
			}

			//check illegal character			
			bool		IllegalCharactor = false; 
            char[] TagChar = strTagName.ToCharArray();
            foreach (char elem in TagChar)
            {
                if (!IsAsciiLetter(elem) && !IsAsciiDigit(elem)
                    && (elem != '_') && (elem != ':') && (elem != '[') && (elem != ']'))
                { IllegalCharactor = true; }
            }
			if(IllegalCharactor)
			{
				return false;
			}

			//check the first character
            if (char.IsNumber(TagChar[0]) || TagChar[0] == ':' || TagChar.Length > IOI_DATA_TYPE_NAME_MAX)
			{
				return false;
			}
			return true;
		}


		/// <summary>
		/// Method to Determines if the given character is an Ascii alphabetic character.
		/// </summary>
		/// <param name="c">The character.</param>
		/// <returns>Ascii letter or not.</returns>
        private bool IsAsciiLetter(char c)
        {
            return c >= 'A' && c <= 'Z' || c >= 'a' && c <= 'z';
        }


		/// <summary>
		/// Method to Determines if the given character is an Ascii digit.
		/// </summary>
		/// <param name="c">The character.</param>
		/// <returns>Ascii digit or not.</returns>
        private bool IsAsciiDigit(char c)
        {
            return c >= '0' && c <= '9';
        }


		/// <summary>
		/// Method to check the data type contains post-date type.
		/// </summary>
		/// <param name="strStructureName">The name of structure.</param>
		/// <param name="strDataTypeName">The name of the current data type.</param>
		/// <returns>Sub-item element data type is valid or not.</returns>
		///	If the data type does not have a bottom data type like INT, DINT, SINT
		/// and the data type does not have sub item.
		///	  e.g.:	Structure_A.Sub_Item:Structure_A.Sub_Item is not valid.
		///		 	Structure_A.Sub_Item:Data_Type.Sub_Item is valid if Data_Type
		///			has not invalid sub item too.
		private bool IsValidSubElementDataType(string strStructureName, string strDataTypeName)
        {
			//Check standard data type
			if (strStructureName == strDataTypeName)
			{
				return false;
			}

			// The check recurses through every member type, so a reference anywhere below to
			// strStructureName fails. Each type must already be in m_TblDataTypes, or the cast of
			// a null value throws.
			for (int i = 0; i < m_stDataTypeList[(int)m_TblDataTypes[strDataTypeName]].m_usThisNoOfSubItems; i++)
            {
                ushort    index = m_stDataTypeList[(int)m_TblDataTypes[strDataTypeName]].m_stSubItems[i].m_usDataType;
                if(!IsValidSubElementDataType(strStructureName, m_stDataTypeList[index].m_strName))
				{
					return false;
				}
			}

			return true;
		}


		#endregion Local Functions



        public bool DeleteDataType(int DataTypeIndex)
        {
            if (!m_TblDataTypes.ContainsValue(DataTypeIndex))
            {
                return false;
            }
            // Built-in types occupy the first m_StandardDataTypesCount slots and are never
            // removed. Note that m_StandardDataTypesCount is only set at the end of Initialize, so
            // it is zero before Initialize has run.
            if (DataTypeIndex < m_StandardDataTypesCount)
            {
                return false;
            }
            m_DataTypeCount--;
            m_TblDataTypes.Remove(m_stDataTypeList[DataTypeIndex].m_strName);
            IOIDataType[] newDataTypeList = new IOIDataType[m_DataTypeCount];
            int j= 0;
            // The types after the removed one each shift down one slot. For example, removing
            // index 10 from 12 types copies old 0..9 to new 0..9 and old 11 to new 10, and the
            // name table is re-pointed to the new index.
            for (int i = 0; i < m_DataTypeCount; i++)
            {
                if (j == DataTypeIndex)
                {
                    j++;
                }
                newDataTypeList[i].m_strName = m_stDataTypeList[j].m_strName;
                newDataTypeList[i].m_usThisNoOfSubItems = m_stDataTypeList[j].m_usThisNoOfSubItems;
                newDataTypeList[i].m_usTotalNoOfSubItems = m_stDataTypeList[j].m_usTotalNoOfSubItems;
                // The sub-item array is cloned so that the decrement below changes the new list
                // and not the entries still held in the old one.
                newDataTypeList[i].m_stSubItems = (IOISubItem[])m_stDataTypeList[j].m_stSubItems.Clone();
                m_TblDataTypes[newDataTypeList[i].m_strName] = i;
                for(int subitemNo=0; subitemNo< newDataTypeList[i].m_usThisNoOfSubItems; subitemNo++)
                {
                    // Sub-item type references above the removed index are shifted down one to
                    // follow the renumbering. References equal to the removed index are left as
                    // they are.
                    if(newDataTypeList[i].m_stSubItems[subitemNo].m_usDataType>DataTypeIndex)
                    {
                        newDataTypeList[i].m_stSubItems[subitemNo].m_usDataType--;
                    }
                }
                j++;
            }
            m_stDataTypeList = newDataTypeList;

            return true;
        }
    }
}
