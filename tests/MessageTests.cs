/*
 * Builds message rows and the new-message counter from PlayerPrefs keys, then checks how each row
 * shows, how reading one lowers the count, and when the home mark keeps itself.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MessageTests : GameTest
{
    private static GameObject Message(string name)
    {
        // The row is made inactive so that messageHandler starts only after its Background child
        // exists.
        GameObject message = Scenes.Make(name, null, false);
        Scenes.Make("Background", message.transform).AddComponent<Image>();
        message.AddComponent<messageHandler>();
        message.SetActive(true);
        return message;
    }

    // Job 12: a new message is counted read once and shown, a read one greyed, a locked one hidden;
    // the new-message count follows; the home mark stays only from 7 stars up.
    [Fact]
    public void InboxShowsMessagesAndCountsNewOnes()
    {
        PlayerPrefs.SetInt("MESSAGE_LOCK_LEVELReview Request", 0);
        PlayerPrefs.SetInt("MESSAGE_LOCK_LEVELWelcome", 1);
        PlayerPrefs.SetInt("NOMBRE_OF_NEW_MESSAGES", 1);
        // Six stars is below the 7 needed, so the home mark must destroy itself on the first
        // frame.
        PlayerPrefs.SetInt("NOMBRE_TOTAL_NJOUM", 6);
        Text count = Scenes.Label("NewMessages", null);
        count.gameObject.AddComponent<nbrNewMsgDisplay>();
        GameObject mark = new GameObject("HomeMark");
        mark.AddComponent<homeMarkManagerButton>();
        Engine.Frame();
        Assert.Equal("1", count.text);
        Assert.True(mark == null);

        GameObject fresh = Message("Review Request"), read = Message("Welcome"), locked = Message("Warning Easy selected");
        Run(0.2f);
        Assert.True(fresh.activeSelf);
        Assert.Equal(Color.white, fresh.GetComponentInChildren<Image>().color);
        // Showing a new message marks it read: its key goes from 0 to 1, and the count drops from
        // 1 to 0.
        Assert.Equal(1, PlayerPrefs.GetInt("MESSAGE_LOCK_LEVELReview Request"));
        // A read message's background has its red channel set to 240/255.
        Assert.Equal(240 / 255f, read.GetComponentInChildren<Image>().color.r, 3);
        Assert.False(locked.activeSelf);
        Assert.Equal("0", count.text);

        PlayerPrefs.SetInt("NOMBRE_TOTAL_NJOUM", 7);
        mark = new GameObject("HomeMark");
        mark.AddComponent<homeMarkManagerButton>();
        Engine.Frame();
        Assert.True(mark != null);
    }
}
