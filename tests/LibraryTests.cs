/*
 * Checks two library pieces with no caller in the program. The gzip writer from the aliased
 * program assembly is checked by round-tripping through System.IO.Compression.GZipStream. A string
 * list is checked by saving it to an INI section and reading it back.
 */
extern alias program;

using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using MyLib;
using Xunit;
using GZipOutputStream = program::ICSharpCode.SharpZipLib.GZip.GZipOutputStream;

/// <summary>The parts with no caller in the program: the vendored gzip writer and the INI list.</summary>
public class LibraryTests
{
    [Fact]
    public void GZipOutputStreamWritesAGzipStreamThatDecompressesBackToTheInput()
    {
        // The comma-joined numbers "0,1,...,4999" are long and repetitive, so the writer's deflate
        // path does real work.
        byte[] data = Encoding.ASCII.GetBytes(string.Join(",", Enumerable.Range(0, 5000)));
        MemoryStream packed = new MemoryStream();
        using (GZipOutputStream gz = new GZipOutputStream(packed))
            gz.Write(data, 0, data.Length);

        MemoryStream back = new MemoryStream();
        using (GZipStream gunzip = new GZipStream(new MemoryStream(packed.ToArray()), CompressionMode.Decompress))
            gunzip.CopyTo(back);
        Assert.Equal(data, back.ToArray());

        // Finish and then Close writes the footer once.
        MemoryStream finished = new MemoryStream();
        using (GZipOutputStream gz = new GZipOutputStream(finished))
        {
            gz.Write(data, 0, data.Length);
            gz.Finish();
        }
        // The first 10 bytes, the gzip header, include a modification time that can differ between
        // the two streams. Equal remainders show that Finish followed by Dispose writes the same
        // body and footer as Dispose alone.
        Assert.Equal(packed.ToArray().Skip(10), finished.ToArray().Skip(10));
    }

    [Fact]
    public void AListSavedToAnIniFileReadsBackAndAShorterOneLeavesNoOldValues()
    {
        string file = Path.Combine(Ui.NewDir(), "test.ini");
        // A key in another section, checked at the end, shows that rewriting "Recent" leaves other
        // sections alone.
        new IniReader(file).Write("Other", "1", "kept");
        new MyStringList { "um", "dois", "três" }.SalvaIni(new IniReader(file), "Recent");
        MyStringList read = new MyStringList();
        read.LeIni(new IniReader(file), "Recent");
        Assert.Equal(new[] { "um", "dois", "três" }, read.Cast<string>());

        // Saving one item over three must read back just that item, so keys left from the longer
        // list cannot show up.
        new MyStringList { "só" }.SalvaIni(new IniReader(file), "Recent");
        read.LeIni(new IniReader(file), "Recent");
        Assert.Equal(new[] { "só" }, read.Cast<string>());
        Assert.Equal("kept", new IniReader(file).ReadString("Other", "1", ""));
    }
}
