using System.IO;
using Steamworks;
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
            // With no save and no older PlayerPrefs the first player takes the Steam persona name and 700; the save holds the name.
            var spieler = Spielumgebung.Ich().GetComponent<Spieler>();
            Assert.Equal((SteamFriends.GetPersonaName(), 700), (spieler.Spielername, spieler.Kontostand));
            Assert.Equal(SteamFriends.GetPersonaName(), SaveSystem.LoadData().DataDictionary["SpielerName"]);
            DataToSave.Save("Geld", "1234");
            string datei = Path.Combine(Application.persistentDataPath, "SaveData.ppp");
            Assert.True(File.Exists(datei));
            Engine.Step(5);
            Assert.Equal("1234", DataToSave.Load("Geld", "700"));

            // An older version's PlayerPrefs and no save file: the first start copies them before the player spawns, and
            // only once, so a later PlayerPrefs name does not come through on the next start.
            File.Delete(datei);
            PlayerPrefs.DeleteAll();
            PlayerPrefs.SetString("Spielername", "Kalle");
            PlayerPrefs.SetInt("Geld", 1234);
            PlayerPrefs.SetFloat("MausEmpfindlichkeit", 150);
            PlayerPrefs.SetInt("AnzahlEMF", 2);
            for (int start = 0; start < 2; start++)
            {
                Spielumgebung.Neustart();
                Assert.True(Spielumgebung.Bis(() => Spielumgebung.Ich() != null, 300));
                spieler = Spielumgebung.Ich().GetComponent<Spieler>();
                Assert.Equal(("Kalle", 1234), (spieler.Spielername, spieler.Kontostand));
                Engine.Step(5);
                var d = SaveSystem.LoadData().DataDictionary;
                Assert.Equal(new[] { "Kalle", "1234", "150", "2" }, new[] { d["SpielerName"], d["Geld"], d["MausEmpfindlichkeit"], d["AnzahlEMF"] });
                Assert.Equal(2, PlayerPrefs.GetInt("PPP_Datei_Erstellt"));
                PlayerPrefs.SetString("Spielername", "Otto");
            }

            // Copied before and the save file removed: nothing is copied, and the player spawns with the fallback name.
            File.Delete(datei);
            Spielumgebung.Neustart();
            Assert.True(Spielumgebung.Bis(() => Spielumgebung.Ich() != null, 300));
            Assert.Equal("Trottel", Spielumgebung.Ich().GetComponent<Spieler>().Spielername);
            Assert.Empty(Engine.Exceptions);
        }
    }
}
