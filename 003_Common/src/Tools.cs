/*
 * Static helpers for registration keys, MD5 hex digests of text or of a file, and
 * regular-expression checks of e-mail addresses and URLs. GetSerialKey builds on
 * GetMD5ValueFromString and mixes in the major version from Defined, so the key changes with that
 * version string.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace Common
{
    public class Tools
    {
        #region Constantes

        public static int SerialTextSize = 10;

        #endregion
        #region Paramètres

        private static String MailPattern = "^[a-zA-Z0-9_.-]+@{1}[a-zA-Z0-9_.-]{2,}\\.[a-zA-Z0-9_.-]{2,}$";
        /// <summary>
        /// The scheme is optional, so abc.de matches, and the path may be any run of non-whitespace
        /// characters.
        /// </summary>
        private static String UrlPattern = "^(http://|https://){0,1}[a-zA-Z0-9_.-]+\\.[a-zA-Z0-9_.-]{2,}(/\\S*)?$";

        #endregion

        #region public methods

        // génère le serialkey à partir d'une valeur en entrée

        public static string GetSerialKey(string iText)
        {
            string	result	=	"";
            // Trimming first makes blank input return the empty string and gives one key for
            // inputs differing only in outer spaces.
            iText	=	iText.Trim();

            if(iText.Length>0)
            {
                // For abc and major version 1, the text hashed after ToUpper is ABC-VERSION=1, so
                // the input's letter case does not matter.
                string text	=	iText + "-version=" + Defined.CurrentMajorVersion.Trim();
                text	=	text.ToUpper();
                result	=	GetMD5ValueFromString(text).ToUpper();
            }
            return result;
        }

        public static string GetScheduliaUrl(string iGUID)
        {
            return Defined.ScheduliaMainURL + "/access.php?dbGUID=" + iGUID;
        }

        // transforme en md5 un texte passé en entrée
        public static string GetMD5ValueFromString(string iText)
        {
            System.Security.Cryptography.MD5	md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();

            // Encoding.Default follows the system code page, so non-ASCII text can hash
            // differently on another machine.
            System.IO.Stream mstream = new System.IO.MemoryStream(System.Text.Encoding.Default.GetBytes(iText));

            byte[] hash = md5.ComputeHash(mstream);

            string result	=	"";
            foreach(byte hashbyte in hash)
            {
                // "x2" writes two lowercase hex digits per byte, so 16 MD5 bytes give 32
                // characters.
                result	+=	hashbyte.ToString("x2");
            }
            return result;
        }

        // transforme en md5 le contenu d'un fichier

        public static string GetMD5Value(string iFileName)
        {
            System.IO.FileStream fs = new System.IO.FileStream(iFileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);

            System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            byte[] hash = md5.ComputeHash(fs);

            fs.Close();

            string result	=	"";
            foreach(byte hashbyte in hash)
            {
                result	+=	hashbyte.ToString("x2");
            }
            return result;
        }

        // vérifie la validité d'une adresse e-mail

        public static Boolean IsMail(String iText)
        {
            // Regex.IsMatch throws ArgumentNullException for null input.
            return Regex.IsMatch(iText, MailPattern);
        }

        // vérifie la validités d'une URL

        public static Boolean IsUrl(String iText)
        { 
            return Regex.IsMatch(iText, UrlPattern);
        }

        #endregion
    }
}
