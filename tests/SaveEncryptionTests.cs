using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using Xunit;

public class SaveEncryptionTests : GameTest
{
    [Fact]
    public void A_value_set_under_a_key_reads_back_and_a_key_never_set_reads_no_data_key()
    {
        testcs save = new GameObject("save").AddComponent<testcs>();

        save.SetString("GOLD", "1_500_0_0");

        // The row is kept under the hidden key (second letter + MD5 of the key), not in plain text.
        string storedKey = "O" + Encoding.UTF8.GetString(MD5.HashData(Encoding.UTF8.GetBytes("GOLD")));
        Assert.True(PlayerPrefs.HasKey(storedKey));
        Assert.NotEqual("1_500_0_0", PlayerPrefs.GetString(storedKey));
        Assert.Equal("1_500_0_0", save.GetString("GOLD"));
        Assert.Equal("no data key", save.GetString("STAGE"));
    }
}
