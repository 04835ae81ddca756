/*
 * Checks that Save and Load round-trip progress through a save file in each test's own folder,
 * that Load without a file leaves fields alone, and that Load rejects a file holding another type.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Xunit;

public class SalvataggioTests : Partita
{
    /// <summary>
    /// Where Save is expected to write, inside the folder Partita sets as PERSISTENT_DATA_PATH.
    /// </summary>
    string File_ { get { return Path.Combine(cartella, "playerData.dat"); } }

    [Fact]
    public void SaveThenLoadBringsBackTheProgress()
    {
        control.monete = 42;
        control.highScore = 17;
        control.pallinaTerza = 2;
        control.myNameOnline = "Ale";
        control.Save();
        // Clearing the fields after saving makes the asserts below prove the values came from the
        // file.
        control.monete = 0;
        control.highScore = 0;
        control.pallinaTerza = 0;
        control.myNameOnline = null;

        control.Load();

        Assert.True(File.Exists(File_));
        Assert.Equal(42, control.monete);
        Assert.Equal(17, control.highScore);
        Assert.Equal(2, control.pallinaTerza);
        Assert.Equal("Ale", control.myNameOnline);
    }

    [Fact]
    public void WithoutAFileLoadKeepsTheValues()
    {
        File.Delete(File_);
        control.monete = 9;

        control.Load();

        Assert.Equal(9, control.monete);
    }

    [Fact]
    public void AForeignTypeInTheFileIsRefused()
    {
        using (FileStream file = File.Create(File_))
        {
            // A List<int> is valid BinaryFormatter data, but not the type Load reads.
            new BinaryFormatter().Serialize(file, new List<int> { 1 });
        }

        Assert.Throws<SerializationException>(() => control.Load());
    }
}
