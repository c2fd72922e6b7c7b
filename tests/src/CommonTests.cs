/*
 * Checks the CSV helper's write-then-read cycle for each separator, and the web address test in
 * Tools.
 */
using System.Collections.Generic;
using System.IO;
using Common;
using Xunit;

namespace Tests
{
    public class CommonTests
    {
        [Fact]
        public void ACsvLineIsWrittenWithTheGivenSeparatorAndReadBackColumnByColumn()
        {
            using (new WorkDir())
            {
                CSVFile lFile = new CSVFile("cols.csv");
                lFile.OpenWriter();
                lFile.WriteLine(new List<string> { "Paul", "Grenoble", "" }, '\t', false);
                lFile.WriteLine(new List<string> { "Luc", "Lyon" }, ';', true);
                lFile.CloseWriter();
                // A raw line is appended after the writer is closed; its quoted first field comes
                // back without the quotes.
                File.AppendAllText("cols.csv", "\"Ann\";Lee;Nice\n");

                lFile.OpenReader();
                // The trailing empty column is kept as an empty string rather than dropped.
                Assert.Equal(new[] { "Paul", "Grenoble", "" }, lFile.GetCols('\t', false));
                Assert.Equal(new[] { "Luc", "Lyon" }, lFile.GetCols(';', true));
                Assert.Equal(new[] { "Ann", "Lee", "Nice" }, lFile.GetCols(';', true));
                lFile.CloseReader();
            }
        }

        [Fact]
        public void AWebAddressWithAPathIsALinkAndAStrayBracketIsNot()
        {
            Assert.True(Tools.IsUrl("http://www.exemple.example/contact/"));
            Assert.True(Tools.IsUrl("www.exemple.example"));
            // A leading bracket alone is enough to refuse the text.
            Assert.False(Tools.IsUrl("[www.exemple.example"));
        }
    }
}
