using java.lang;

using org.jpos.iso;


namespace com.bridator.bigdata.protocol.packager
{
	using ISOBasePackager = org.jpos.iso.ISOBasePackager;
	using ISOFieldPackager = org.jpos.iso.ISOFieldPackager;



	/// <summary>
	/// ISO 8583 with an MTI and a bitmap (a second one for fields above 64), carrying the fields
	/// of the verification service (VerifyClient, ListenerFingerprint and its formatters) and of
	/// the switch clients (Comunes, FingerPrint, ControlDispersion, Subsidios). Ids, user and
	/// password go as variable-length text so they come back as they were sent; 62 and 63 hold
	/// records and Base64 text of any size; 120 to 124 hold templates, images and data as bytes.
	/// </summary>
	public class BDataPackager : ISOBasePackager
	{
		protected internal org.jpos.iso.ISOFieldPackager[] fld;
		public BDataPackager() : base()
		{
			fld = new org.jpos.iso.ISOFieldPackager[125];
			fld[0] = new org.jpos.iso.IFA_NUMERIC(4, "MESSAGE TYPE INDICATOR");
			fld[1] = new org.jpos.iso.IFB_BITMAP(16, "BIT MAP");
			fld[3] = new org.jpos.iso.IFA_NUMERIC(6, "PROCESSING CODE");
			fld[4] = new org.jpos.iso.IFA_NUMERIC(12, "AMOUNT, TRANSACTION");
			fld[7] = new org.jpos.iso.IFA_NUMERIC(10, "TRANSMISSION DATE AND TIME");
			fld[11] = new org.jpos.iso.IFA_NUMERIC(6, "SYSTEM TRACE AUDIT NUMBER");
			fld[32] = new org.jpos.iso.IFA_LLCHAR(99, "MERCHANT ID");
			// The fingerprint id and the transaction id, zero-padded to 12 digits.
			fld[37] = new org.jpos.iso.IFA_NUMERIC(12, "RETRIEVAL REFERENCE NUMBER");
			fld[39] = new org.jpos.iso.IFA_CHAR(2, "RESPONSE CODE");
			fld[41] = new org.jpos.iso.IFA_LLCHAR(99, "USER, TERMINAL OR PROGRAM ID");
			fld[42] = new org.jpos.iso.IFA_LLCHAR(99, "POINT OF SALE OR TERMINAL ID");
			fld[43] = new org.jpos.iso.IFA_LLCHAR(99, "PASSWORD OR USER ID");
			fld[62] = new org.jpos.iso.IFA_LLLLLCHAR(99999, "RESERVED PRIVATE: USER AND RECORDS");
			fld[63] = new org.jpos.iso.IFA_LLLLLCHAR(99999, "RESERVED PRIVATE: DOCUMENT AND MESSAGE");
			// Templates and images go as bytes; a consult answers them as Base64 text, which
			// getString reads back.
			fld[120] = new org.jpos.iso.IFA_LLLLLLBINARY(999999, "TEMPLATE RIGHT INDEX");
			fld[121] = new org.jpos.iso.IFA_LLLLLLBINARY(999999, "TEMPLATE LEFT INDEX");
			fld[122] = new org.jpos.iso.IFA_LLLLLLBINARY(999999, "IMAGE RIGHT INDEX");
			fld[123] = new org.jpos.iso.IFA_LLLLLLBINARY(999999, "IMAGE LEFT INDEX OR PHONE");
			fld[124] = new org.jpos.iso.IFA_LLLLLLBINARY(999999, "DISPERSION DATA");
			setFieldPackager(fld);
		}



	}


}
