/*
 * Wraps one X.509 certificate together with two flags and a key stamp that the caller supplies.
 * Both constructors turn their input into a byte array kept in Blob, then call parseCertFromBlob.
 * That method loads the certificate and fills in the holder name, email, company, position,
 * validity dates and hash. Subject fields are read through getSubjData, so a field missing from
 * the subject comes back as an empty string instead of failing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using System.Security.Cryptography.X509Certificates;




namespace CourierPluginMaintaince.LANLENOR
{
    public class TaxAbnCert
    {
    // класс сертификата

        private bool _cryptFlag;
        private int _signFlags;
        private byte[] blob;
        private X509Certificate2 _cert;
        private Dictionary<string, string> _subjectData;
        private string _thumbprint;

        private string _fio;
        private string _email;
        private string _company;
        private string _position;

        private DateTime _notBefore;
        private DateTime _notAfter;
	
        /// <summary>
        /// Holds the keyStamp passed to a constructor and is exposed through the lowercase
        /// thumbprint property, which is separate from Thumb, the certificate's own hash.
        /// </summary>
        private string _keyThumbprintPath;
	

    public bool cryptFlag
    {
        get { return _cryptFlag; }
        protected set { _cryptFlag = value; }
    }
    public int signFlags
    {
        get { return _signFlags; }
        protected set { _signFlags = value; }
    }
    public byte[] Blob
    {
        get { return blob; }
        set { blob = value; }
    }
    public X509Certificate2 Certificate
    {
        get { return _cert; }
        set { _cert = value; }
    }
    public Dictionary<string, string> SubjectData
    {
        get { return _subjectData; }
        set { _subjectData = value; }
    }
    public string Thumb
    {
        get { return _thumbprint; }
        set { _thumbprint = value; }
    }
    public string FIO
    {
        get { return _fio; }
        set { _fio = value; }
    }
    public string Email
    {
        get { return _email; }
        set { _email = value; }
    }
    public string Company
    {
        get { return _company; }
        set { _company = value; }
    }
    public string Position
    {
        get { return _position; }
        set { _position = value; }
    }
    public DateTime NotBefore
    {
        get { return _notBefore; }
        set { _notBefore = value; }
    }
    public DateTime NotAfter
    {
        get { return _notAfter; }
        set { _notAfter = value; }
    }

    public string thumbprint
    {
        get { return _keyThumbprintPath; }
        set { _keyThumbprintPath = value; }
    }







        public TaxAbnCert(
            string certContent,
            bool cryptFlag,
            int signFlags, string keyStamp)
        {

            // ASCII maps each character to one byte, so text forms such as Base64 or PEM pass
            // through intact, while any non-ASCII character becomes '?' and corrupts the data.
            Blob = Encoding.ASCII.GetBytes(certContent);

            thumbprint = keyStamp;


            this.cryptFlag = cryptFlag;
            this.signFlags = signFlags;

            // Parsing runs last and fills every derived property; if the X509Certificate2
            // constructor rejects the blob, its exception propagates out of this constructor.
            parseCertFromBlob(Blob);

        }
        public TaxAbnCert(
            byte[] certByte,
            bool cryptFlag,
            int signFlags, string keyStamp)
        {
            // deal with certByte

            Blob = certByte;

            thumbprint = keyStamp;


            this.cryptFlag = cryptFlag;
            this.signFlags = signFlags;

            parseCertFromBlob(Blob);

        }

    protected string getSubjData(string key)
    {
        string s = "";
        // A missing key makes the dictionary indexer throw, and a null SubjectData throws as well;
        // both are swallowed here, so the result is an empty string in either case.
        try
        {
            s = SubjectData[key];
        }
        catch (Exception)
        {
        }
        if (s == null)
            s = "";
        return s;
    }

    public X509Certificate2 parseCertFromBlob(byte[] blob)
    {

        Certificate =
            new X509Certificate2(blob);
        // Every call replaces SubjectData and all derived fields, so parsing a second blob
        // overwrites what the first one set.
        SubjectData = ASN1Parser.parse(Certificate.Subject);
        FIO = getSubjData("CN");
        Email = getSubjData("E");
        string pos = getSubjData("OU");
        if (string.IsNullOrEmpty(pos))
            pos = getSubjData("OU");
        Position = pos;
        Company = getSubjData("O");
        NotBefore = Certificate.NotBefore;
        NotAfter = Certificate.NotAfter;
        // GetCertHashString returns the SHA-1 hash as 40 uppercase hex characters.
        Thumb = Certificate.GetCertHashString();

        return Certificate;

    }


    protected SqlConnection conn = null;
    protected SqlTransaction transaction = null;
    
    
    }
}
