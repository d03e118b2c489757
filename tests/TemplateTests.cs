/*
 * Runs the program's entry point and checks that the file at a fixed template path then holds
 * exactly the expected C source, replacing any earlier text.
 */
using System;
using System.IO;
using Xunit;

namespace Build.Tests
{
    public class TemplateTests
    {
        [Fact]
        public void MainWritesTheTemplateOverAnOlderFile()
        {
            const string path = "C:\\DSAppStudio\\Temp\\source\\template.c";
            string oldDirectory = Environment.CurrentDirectory;
            string directory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(directory);
            try
            {
                Environment.CurrentDirectory = directory;
                // Writing stale text first makes the assertion prove that the file was
                // overwritten, not merely present.
                File.WriteAllText(path, "stale text that Main must replace");

                // Main is static, so Invoke takes a null target, and its one argument is an empty
                // string array passed as args.
                typeof(MiniCompiler.ErrorEventHandler).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });

                Assert.Equal(
                    "#include <nds.h>\n#include <maxmod9.h>\n#include \"soundbank.h\"\n#include \"soundbank_bin.h\"\n#include <stdio.h>\n"
                    + " touchPosition Stylus;  PrintConsole topScreen; PrintConsole bottomScreen;  "
                    + "int main(void) {  consoleDemoInit();  swiWaitForVBlank(); mmInitDefaultMem((mm_addr)soundbank_bin); ",
                    File.ReadAllText(path));
            }
            finally
            {
                // Restoring the old current directory undoes the switch so that later tests run
                // where they started.
                Environment.CurrentDirectory = oldDirectory;
                Directory.Delete(directory, true);
            }
        }
    }
}
