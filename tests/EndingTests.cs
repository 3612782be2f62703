/*
 * Plays the two closing set pieces: the ending scene after the final commission is handed in, and
 * the knighthood envelope and letter. Each test checks what is visible at each step and that the
 * piece hands back to the desk once done.
 */
using UnityEngine;
using Xunit;
using static MainScene;

public class EndingTests : GameTest
{
    [Fact]
    public void EndingSceneAfterTheFinalCommission()
    {
        var gm = DeskScene.Open("FinalQuest", DeskScene.CampaignDone);
        var final = DeskScene.Commission("FinalQuest");
        // Gives the campaign's completed Quest0 the same dress as the final commission before it
        // is submitted.
        PlayerProgress.Current.completedQuests[0].dress = final.dress;
        var ending = Get<EndingScene>(gm, "endingScene");
        gm.SubmitCommission();
        StandIn.RunFrame();

        Assert.Equal(QuestDefinition.QuestOutcome.Succeeded, final.outcome);
        Assert.Contains(final, PlayerProgress.Current.completedQuests);
        // From the desk's 400 gold, the final commission pays 500.
        Assert.Equal(900, gm.Gold);
        Assert.True(ending.gameObject.activeSelf);
        Assert.NotNull(Get<Dress>(ending, "_displayDress"));
        // Frames step 0.1 s each. On reaching Ending, the camera is tilted 3 degrees about x, and
        // the scene returns to the front desk within 400 more frames.
        Assert.True(StandIn.RunUntil(() => gm.CurrentScene == GameManager.Scene.Ending, 100, 0.1f));
        Assert.Equal(Quaternion.Euler(3, 0, 0), gm.mainCamera.transform.rotation);
        Assert.True(StandIn.RunUntil(() => gm.CurrentScene == GameManager.Scene.FrontDesk, 400, 0.1f));
        Assert.False(ending.gameObject.activeSelf);
    }

    [Fact]
    public void KnighthoodSceneEnvelopeAndLetter()
    {
        DeskScene.Open();
        var letter = KnighthoodScene.Instance;
        var page = Get<GameObject>(letter, "page1").GetComponent<TMPro.TextMeshProUGUI>();
        letter.ShowKnighthoodEnvelope();
        Assert.True(letter.IsOpen);
        Assert.True(Get<UnityEngine.UI.Image>(letter, "envelope").gameObject.activeSelf);
        Assert.StartsWith("To the Dressmaker of the workshop on the square,\n\nWord of your work", page.text);
        // The letter's text is already set when the envelope shows, but none of it is visible
        // until the letter opens.
        Assert.Equal(0, page.maxVisibleCharacters);

        letter.ShowLetter();
        var sheet = Get<UnityEngine.UI.Image>(letter, "letter").gameObject;
        Assert.True(StandIn.RunUntil(() => page.maxVisibleCharacters > 0, 200));
        Assert.True(sheet.activeSelf);
        Assert.True(page.maxVisibleCharacters < page.textInfo.characterCount);

        // Clicking through reveals the whole page, then closes the letter and hides its
        // background.
        Assert.True(DeskScene.ClickUntil(() => !letter.IsOpen, 600));
        Assert.Equal(page.textInfo.characterCount, page.maxVisibleCharacters);
        Assert.False(Get<UnityEngine.UI.Image>(letter, "background").gameObject.activeSelf);
    }
}
