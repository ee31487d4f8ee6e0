/*
 * Packs messages as one length-prefixed text field of up to 999 characters, with no bitmap.
 */
using java.lang;

using org.jpos.iso;


namespace com.bridator.net.packager
{
	using ISOBasePackager = org.jpos.iso.ISOBasePackager;
	using ISOFieldPackager = org.jpos.iso.ISOFieldPackager;
	using IFA_LLLCHAR = org.jpos.iso.IFA_LLLCHAR;



	public class VALVIDORPackager : ISOBasePackager
	{
		protected internal org.jpos.iso.ISOFieldPackager[] fld;
		public VALVIDORPackager() : base()
		{
			fld = new org.jpos.iso.ISOFieldPackager[]{new org.jpos.iso.IFA_LLLCHAR(999,"CAMPO VALVIDOR")};
			setFieldPackager(fld);
		}

		/// <summary>
		/// Without a bitmap, only the length prefix and the text go on the wire.
		/// </summary>
		protected override bool emitBitMap()
		{
			return false;
		}

		protected override int getFirstField()
		{
			return 2;
		}



	}


}
