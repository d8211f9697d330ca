using System.IO;
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void BootLaedtMainMenuUndSpeichert()
    {
        using (Spielumgebung.Booten())
        {
            Engine.Step(60);
            Assert.Equal("MainMenu", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
            Assert.NotNull(GameObject.Find("Levelauswahl").GetComponent<ZeitungLevelAuswahl>());
            Assert.Same(Object.FindObjectOfType<CursorChanger>().cursor, Cursor.texture);   // the menu's cursor
            Assert.Empty(Engine.Exceptions);
            DataToSave.Save("Geld", "1234");
            Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "SaveData.ppp")));
            Engine.Step(5);
            Assert.Equal("1234", DataToSave.Load("Geld", "700"));
        }
    }
}
