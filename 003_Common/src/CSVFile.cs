/*
 * Reads and writes separated-value text files through one StreamReader and one StreamWriter held
 * in fields. The Open/Close pairs set these fields, and they are null otherwise. For reading,
 * ComputeInfo samples the first lines to guess the separator and whether fields are quoted.
 * GetCols then splits each following line into a list of column strings using those two values,
 * while GetLine and EndOfFile read raw lines and test for the end. WriteLine does the reverse,
 * joining a list into one line. The read methods need OpenReader first, and WriteLine needs
 * OpenWriter.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace Common
{
    public class CSVFile
    {
        #region Accesseurs

        #endregion

        #region Paramètres

        /// <summary>
        /// OpenReader and OpenWriter both use this path, so reading and writing target the same
        /// file.
        /// </summary>
        private string m_Filename;
        private char m_Separator;
        /// <summary>
        /// Null until OpenReader and again after CloseReader. ComputeInfo, GetLine, EndOfFile and
        /// GetCols all read from it, so they share one position in the file.
        /// </summary>
        private StreamReader m_StreamReader;
        /// <summary>
        /// Null outside an OpenWriter/CloseWriter pair, and only WriteLine uses it.
        /// </summary>
        private StreamWriter m_StreamWriter;

        #endregion

        #region Constructeur

        /// <summary>
        /// Only stores the path; no file is touched until one of the Open methods is called.
        /// </summary>
        public CSVFile(string iFilename)
        {
            m_Filename	=	iFilename;
            m_Separator =	';';
            m_StreamReader	=	null;
            m_StreamWriter	=	null;
        }

        #endregion

        #region public methods

        //ouverture du fichier en lecture
        public void OpenReader()
        {
            // Encoding.Default is the system code page, so non-ASCII text reads back correctly
            // only if it was written with the same encoding, as OpenWriter does.
            m_StreamReader = new StreamReader(m_Filename, Encoding.Default);
        }

        //fermeture du fichier en lecture
        public void CloseReader()
        {
            // Throws NullReferenceException if the reader was never opened or was already closed,
            // because the field is reset to null here.
            m_StreamReader.Close();
            m_StreamReader = null;
        }


        //ouverture du fichier en écriture
        public void OpenWriter()
        {
            // The false argument truncates an existing file instead of appending, so opening for
            // writing erases any previous content.
            m_StreamWriter = new StreamWriter(m_Filename, false, Encoding.Default);
        }

        //fermeture du fichier en écriture
        public void CloseWriter()
        {
            m_StreamWriter.Close();
            m_StreamWriter = null;
        }

        //compte les occurrences d'un caractère dans une ligne, avec et hors cotes
        private void CountChar(string iLine, char iChar, ref long oCount, ref long oCountWithQuote, ref bool ExitsLineWithout)
        {
            // Counts within one line. oCount gets every occurrence, oCountWithQuote gets only
            // those outside a pair of double quotes, and ExitsLineWithout is set when the line has
            // none at all, quoted or not. For a;"b;c";d with ';', oCount rises by 3 and
            // oCountWithQuote by 2. Quote state restarts on each line. The flag is only ever set,
            // so once true it stays true across the sample.
            bool inQuote = false;
            long countThisLine = 0;
            foreach (char c in iLine)
            {
                if (c == '"')
                {
                    inQuote = !inQuote;
                }
                if (c == iChar)
                {
                    countThisLine++;
                    oCount++;
                    if (!inQuote)
                    {
                        oCountWithQuote++;
                    }
                }
            }
            if (countThisLine == 0)
            {
                ExitsLineWithout	=	true;
            }
        }

        //calcule le séparateur et les cotes probables
        public void ComputeInfo(ref char oSeparator, ref bool oWithQuote)
        {
            // These defaults are returned when the file is empty or when no candidate passes the
            // tests in TestSepTestCote.
            oSeparator = ',';
            oWithQuote = true;

            long nbColonWith = 0;
            long nbColonWithoutCOte = 0;
            bool existsColonLineWithout = false;
            long nbSemiColonWith = 0;
            long nbSemiColonWithoutCote = 0;
            bool existsSemiColonLineWithout = false;
            long nbCommaWith = 0;
            long nbCommaWithoutCote = 0;
            bool existsCommaLineWithout = false;
            long nbSpaceWith = 0;
            long nbSpaceWithoutCote = 0;
            bool existsSpaceLineWithout = false;
            long nbTabWith = 0;
            long nbTabWithoutCote = 0;
            bool existsTabLineWithout = false;

            long nbLinesTested = 0;

            string line;

            // Sampling advances the shared reader, so GetLine and GetCols continue after the
            // sampled lines. A caller that needs those lines must close and reopen the reader.
            while (!m_StreamReader.EndOfStream)
            {
                line	=	m_StreamReader.ReadLine();

                CountChar(line, ':', ref nbColonWith, ref nbColonWithoutCOte, ref existsColonLineWithout);
                CountChar(line, ';', ref nbSemiColonWith, ref nbSemiColonWithoutCote, ref existsSemiColonLineWithout);
                CountChar(line, ',', ref nbCommaWith, ref nbCommaWithoutCote, ref existsCommaLineWithout);
                CountChar(line, ' ', ref nbSpaceWith, ref nbSpaceWithoutCote, ref existsSpaceLineWithout);
                CountChar(line, '\t', ref nbTabWith, ref nbTabWithoutCote, ref existsTabLineWithout);

                //mise à jour du compteur de lignes
                nbLinesTested++;

                // The counter is tested after it is incremented, so up to 21 lines are sampled.
                if (nbLinesTested > 20)
                {
                    break;
                }
            }

            //fichier vide : on garde les valeurs par défaut
            if (nbLinesTested == 0)
            {
                return;
            }

            // The counts go in by value and only the two outputs by reference, so TestSepTestCote
            // alone decides the result.
            TestSepTestCote(nbLinesTested, ref oSeparator, ref oWithQuote, nbColonWith, nbColonWithoutCOte, existsColonLineWithout, ':', nbSemiColonWith, nbSemiColonWithoutCote, existsSemiColonLineWithout, ';', nbCommaWith, nbCommaWithoutCote, existsCommaLineWithout, ',', nbSpaceWith, nbSpaceWithoutCote, existsSpaceLineWithout, ' ', nbTabWith, nbTabWithoutCote, existsTabLineWithout, '\t');
            return;
        }

        //test de la correspondance entre les couples séparateurs / test de cotes
        private void TestSepTestCote(long nbLinesTested, ref char oSeparator, ref bool oWithQuote, long nbColonWith, long nbColonWithoutCOte, bool existsColonLineWithout, char ColonSep, long nbSemiColonWith, long nbSemiColonWithoutCote, bool existsSemiColonLineWithout, char SemiColonSep, long nbCommaWith, long nbCommaWithoutCote, bool existsCommaLineWithout, char CommaSep, long nbSpaceWith, long nbSpaceWithoutCote, bool existsSpaceLineWithout, char SpaceSep, long nbTabWith, long nbTabWithoutCote, bool existsTabLineWithout, char TabSep)
        {
            //si séparateur de colonne bon sans cote
            bool ColonSepOkNoCote = !existsColonLineWithout && nbColonWith % nbLinesTested == 0 && nbColonWith > 0;

            //si séparateur de colonne bon avec cote
            bool ColonSepOkYesCote = !existsColonLineWithout && nbColonWithoutCOte % nbLinesTested == 0 && nbColonWithoutCOte > 0;

            //si séparateur de ; bon sans cote
            bool SemiColonSepOkNoCote = !existsSemiColonLineWithout && nbSemiColonWith % nbLinesTested == 0 && nbSemiColonWith > 0;

            //si séparateur de ; bon avec cote
            bool SemiColonSepOkYesCote = !existsSemiColonLineWithout && nbSemiColonWithoutCote % nbLinesTested == 0 && nbSemiColonWithoutCote > 0;

            //si séparateur de , bon sans cote
            bool CommaSepOkNoCote = !existsCommaLineWithout && nbCommaWith % nbLinesTested == 0 && nbCommaWith > 0;

            //si séparateur de , bon avec cote
            bool CommaSepOkYesCote = !existsCommaLineWithout && nbCommaWithoutCote % nbLinesTested == 0 && nbCommaWithoutCote > 0;

            //si séparateur de  bon sans cote
            bool SpaceSepOkNoCote = !existsSpaceLineWithout && nbSpaceWith % nbLinesTested == 0 && nbSpaceWith > 0;

            //si séparateur de   bon avec cote
            bool SpaceSepOkYesCote = !existsSpaceLineWithout && nbSpaceWithoutCote % nbLinesTested == 0 && nbSpaceWithoutCote > 0;

            //si séparateur de \t bon sans cote
            bool TabSepOkNoCote = !existsTabLineWithout && nbTabWith % nbLinesTested == 0 && nbTabWith > 0;

            //si séparateur de \t bon avec cote
            bool TabSepOkYesCote = !existsTabLineWithout && nbTabWithoutCote % nbLinesTested == 0 && nbTabWithoutCote > 0;

            // A candidate passes when it appears on every sampled line and its total is a nonzero
            // multiple of the line count. The NoCote test uses the total count; the YesCote test
            // uses the count outside quotes. Over 3 lines with two ';' each, 6 % 3 == 0, so ';'
            // wins unquoted unless ':' passed first. The order is colon, semicolon, comma, space,
            // tab, each unquoted before quoted. The first candidate to pass wins, and if none
            // passes, the outputs keep their incoming values. Lines with 1 and 3 separators (4
            // over 2 lines) also pass.
            if (ColonSepOkNoCote)
            {
                oSeparator = ColonSep;
                oWithQuote = false;
            }
            else
                if (ColonSepOkYesCote)
                {
                    oSeparator = ColonSep;
                    oWithQuote = true;
                }
                else
                    if (SemiColonSepOkNoCote)
                    {
                        oSeparator = SemiColonSep;
                        oWithQuote = false;
                    }
                    else
                        if (SemiColonSepOkYesCote)
                        {
                            oSeparator = SemiColonSep;
                            oWithQuote = true;
                        }
                        else
                            if (CommaSepOkNoCote)
                            {
                                oSeparator = CommaSep;
                                oWithQuote = false;
                            }
                            else
                                if (CommaSepOkYesCote)
                                {
                                    oSeparator = CommaSep;
                                    oWithQuote = true;
                                }
                                else
                                    if (SpaceSepOkNoCote)
                                    {
                                        oSeparator = SpaceSep;
                                        oWithQuote = false;
                                    }
                                    else
                                        if (SpaceSepOkYesCote)
                                        {
                                            oSeparator = SpaceSep;
                                            oWithQuote = true;
                                        }
                                        else
                                            if (TabSepOkNoCote)
                                            {
                                                oSeparator = TabSep;
                                                oWithQuote = false;
                                            }
                                            else
                                                if (TabSepOkYesCote)
                                                {
                                                    oSeparator = TabSep;
                                                    oWithQuote = true;
                                                }
        }

        //renvoi la prochaine ligne du fichier
        public string GetLine()
        {
            // Returns null once the end is reached, as StreamReader.ReadLine does.
            return m_StreamReader.ReadLine();
        }

        //on est arrivé à la fin du fichier
        public bool EndOfFile()
        {
            // GetCols needs an existing line, so test this before each call to it.
            return m_StreamReader.EndOfStream;
        }

        //renvoi la liste des colonnes pour la ligne courante
        public List<string> GetCols(char iSeparator, bool iWithQuote)
        {
            // The last column is added after the loop, so the list always has at least one entry.
            // An empty line gives one empty string, and a line ending in a separator gives a
            // trailing empty string.
            List<string> rslt = new List<string>();

            string line;
            // Consumes one line from the shared reader. At the end of the file ReadLine returns
            // null, and the code below would then throw.
            line	=	m_StreamReader.ReadLine();
            //un séparateur blanc en fin de ligne ferme des colonnes vides : il reste
            if (!Char.IsWhiteSpace(iSeparator))
                line	=	line.TrimEnd();

            bool inQuote = false;
            bool withQuote = false;
            int posstart = 0;
            int poscur = 0;

            // posstart is where the current field begins and poscur is its length so far. inQuote
            // toggles on each double quote so that separators inside quotes stay in the field.
            // withQuote records that the current field held any quote.
            foreach (char c in line)
            {
                if (c == '"')
                {
                    inQuote = !inQuote;
                    withQuote = true;
                }
                if (c == iSeparator && !inQuote)
                {
                    //il y a des cotes
                    if (iWithQuote && withQuote)
                    {
                        //si il n'y a pas de texte
                        if (poscur < 2)
                            rslt.Add("");
                        else
                            //le texte est enter cotes donc 2 caractères de moins
                            rslt.Add(line.Substring(posstart + 1, poscur - 2));
                    }
                    else
                    {
                        // In unquoted mode, or for a field without quotes, the field is taken raw,
                        // spaces and all.
                        rslt.Add(line.Substring(posstart, poscur));
                    }
                    // Moves past the field and its separator to the next field's first character.
                    // For "a";"b c";d with ';' and quotes, the fields are a via Substring(1,1),
                    // then b c via Substring(5,3) from posstart 4, then d from posstart 10.
                    posstart	+=	poscur	+	1;
                    poscur	=	0;
                    withQuote	=	false;
                }
                else
                {
                    poscur++;
                }
            }

            //il y a des cotes
            if (iWithQuote && withQuote)
            {
                //si il n'y a pas de texte
                if (poscur < 2)
                    rslt.Add("");
                else
                    //le texte est enter cotes donc 2 caractères de moins
                    rslt.Add(line.Substring(posstart + 1, poscur - 2));
            }
            else
            {
                // Uses the same extraction as inside the loop, for the text after the last
                // separator.
                rslt.Add(line.Substring(posstart, poscur));
            }

            return rslt;
        }

        //ecrit une ligne avec la liste des colonnes
        public void WriteLine(List<string> iCols, char iSeparator, bool iWithQuote)
        {
            // Wraps each column in double quotes when iWithQuote is set, leaving any quotes
            // already inside the text unchanged. Columns are joined by iSeparator, with none
            // before the first, and an empty list writes an empty line.
            string line="";
            string buf;
            bool isFirstCol	=	true;
            foreach(string col in iCols)
            {
                if (iWithQuote)
                {
                    buf	=	"\"" +  col	+	"\"";
                }
                else
                {
                    buf = col;
                }
                if (isFirstCol)
                {
                    line = buf;
                    isFirstCol	=	false;
                }
                else
                {
                    // Adding a char to a string concatenates it as text, so the separator
                    // character itself is inserted rather than its numeric code.
                    line	+=	iSeparator	+	buf;
                }
            }
            // StreamWriter.WriteLine appends the platform newline.
            m_StreamWriter.WriteLine(line);
        }

        #endregion
    }
}
