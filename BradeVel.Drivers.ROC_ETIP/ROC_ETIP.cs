namespace BradeVel.Drivers.ROC_ETIP
{
	public struct IOIEntry
	{
		public ushort m_usDeviceCode;
		public ushort m_usLayer;
		public ushort m_usDataType;
		public ushort m_usTagNameLength;
		public uint m_ulDimension0;
		public uint m_ulDimension1;
		public uint m_ulDimension2;
		/// <summary>
		/// The name is stored at this offset with m_usTagNameLength giving its length.
		/// </summary>
		public uint m_ulTagNameOffset; // File offset to the tag name string)
		public string m_strTagName;
	}
	public struct IOIDataType
	{
		/// <summary>
		/// Sub-items of this type alone, against the total that includes nested ones.
		/// </summary>
		public ushort m_usThisNoOfSubItems;
		public ushort m_usTotalNoOfSubItems;
		public string m_strName;
		public IOISubItem[] m_stSubItems;
	}
	public struct IOISubItem
	{
		public ushort m_usDataType;
		public uint m_ulDimension0;
		public uint m_ulDimension1;
		public uint m_ulDimension2;
		public string m_strName;
	}
	/// <summary>
	/// Index of each basic type in the IOI data type list; LINT has no slot.
	/// </summary>
	public enum eDataType
	{
		INT		= IOIFile.IOI_DATA_TYPE_INT,
		DINT	= IOIFile.IOI_DATA_TYPE_DINT,
		SINT	= IOIFile.IOI_DATA_TYPE_SINT,
		BIT		= IOIFile.IOI_DATA_TYPE_BOOL,
		LINT	= -1
	}
}
