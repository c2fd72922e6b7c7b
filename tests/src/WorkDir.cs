using System;
using System.IO;
using Xunit;

// The database file, ./Resources and ./GridTmp.png are relative to the working directory, which
// is process-wide: the tests run one at a time, each in a fresh folder.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Moves the process into a new empty folder, with a copy of the program's Resources, and
    /// back again on Dispose.
    /// </summary>
    public class WorkDir : IDisposable
    {
        private readonly string m_Previous = Environment.CurrentDirectory;
        public readonly string Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "organiser-tests", Guid.NewGuid().ToString());

        public WorkDir()
        {
            Directory.CreateDirectory(Path);
            string lResources = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources");
            if (Directory.Exists(lResources))
            {
                Directory.CreateDirectory(System.IO.Path.Combine(Path, "Resources"));
                foreach (string lFile in Directory.GetFiles(lResources))
                {
                    File.Copy(lFile, System.IO.Path.Combine(Path, "Resources", System.IO.Path.GetFileName(lFile)));
                }
            }
            Environment.CurrentDirectory = Path;
        }

        public virtual void Dispose()
        {
            Environment.CurrentDirectory = m_Previous;
        }
    }
}
