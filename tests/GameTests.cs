/*
 * The tests drive the scenes through Program.Build and Engine.Frame, one frame per call, and check
 * the scene name, which form is active, positions and whether contacts are delivered. Load points
 * the builder at Program.Build before every load, and Engine.Load clears all objects and ignored
 * pairs, so each load starts from freshly built objects. Keys plays a frame with no contacts. Meet
 * plays a frame with a single contact and returns whether it was delivered.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static UnityEngine.KeyCode;

// The stand-in's state is static, so every test stays in this one class.
public class GameTests
{
    // The keys that bring each form into play from the liquid.
    static readonly (KeyCode[] keys, string form)[] Forms = { (new KeyCode[0], "AguaL"), (new[] { Q }, "AguaG"), (new[] { Q, W }, "AguaS") };

    static string Scene => SceneManager.GetActiveScene().name;
    static Vector3 At(string name) => GameObject.Find(name).transform.position;
    /// <summary>
    /// This lists the active forms in a fixed order, so a single-element array means exactly one
    /// form is in play.
    /// </summary>
    static string[] Active() => new[] { "AguaL", "AguaG", "AguaS" }.Where(n => GameObject.Find(n) != null).ToArray();

    static void Load(string scene)
    {
        Engine.builder = Program.Build;
        Engine.Load(scene);
    }

    // Gameplay after its first frame, then a frame with these keys.
    static void Gameplay(params KeyCode[] keys)
    {
        Load("Gameplay");
        // The empty frame runs every behaviour's Start and a first FixedUpdate and Update before
        // the keyed frame.
        Keys();
        Keys(keys);
    }

    static void Keys(params KeyCode[] keys) => Engine.Frame(keys, new (GameObject, GameObject)[0]);

    /// <summary>
    /// Both names are looked up when the call is made, so each must name an active object at that
    /// moment.
    /// </summary>
    static bool Meet(string a, string b, params KeyCode[] keys) => Engine.Frame(keys, new[] { (GameObject.Find(a), GameObject.Find(b)) })[0];

    [Fact]
    public void SpaceLeavesTheTitleEndAndDeathScreensForGameplay()
    {
        foreach (var scene in new[] { "Inicio", "Fim", "Morte" })
        {
            Load(scene);
            Keys(A);
            // A alone must leave the screen in place. Space must reach Gameplay within the same
            // frame, because Frame loads a pending scene after Update.
            Assert.Equal(scene, Scene);
            Keys(Space);
            Assert.Equal("Gameplay", Scene);
        }
    }

    [Fact]
    public void QWAndEChangeTheFormInTurnWhereTheLastOneWas()
    {
        Gameplay();
        Assert.Equal(new[] { "AguaL" }, Active());
        // AguaL is moved to x 3 so the check after Q shows that the new form takes the old one's
        // position.
        GameObject.Find("AguaL").transform.position = new Vector3(3, 0, 0);
        Keys(W);
        Assert.Equal(new[] { "AguaL" }, Active());
        Keys(Q);
        Assert.Equal(new[] { "AguaG" }, Active());
        Assert.Equal(3, At("AguaG").x);
        Keys(W);
        Assert.Equal(new[] { "AguaS" }, Active());
        Keys(E);
        Assert.Equal(new[] { "AguaL" }, Active());
        Keys(Q, W);
        Assert.Equal(new[] { "AguaS" }, Active());
    }

    [Fact]
    public void DMovesEachFormTowardsPlusXAndATowardsMinusXAsFast()
    {
        foreach (var (keys, form) in Forms)
        {
            var x = new float[2];
            foreach (var (key, i) in new[] { (D, 0), (A, 1) })
            {
                Gameplay(keys);
                // Mass 2 is set before two frames with the key held, each run starting from a
                // fresh Gameplay, so the D and A results must be exact negatives.
                GameObject.Find(form).GetComponent<Rigidbody>().mass = 2;
                Keys(key);
                Keys(key);
                x[i] = At(form).x;
            }
            Assert.True(x[0] > 0);
            Assert.Equal(-x[0], x[1]);
        }
    }

    [Fact]
    public void TheCameraFollowsTheFormInPlayAlongXLaggingBehind()
    {
        foreach (var (keys, form) in Forms)
        {
            Gameplay(keys);
            for (int i = 0; i < 20; i++)
            {
                Keys(D);
            }
            // Twenty frames are 0.4 s at the fixed step. The camera starts at x 0 and must end
            // strictly between 0 and the form's x, with a 0.01 margin at each end.
            Assert.InRange(At("Camera").x, 0.01f, At(form).x - 0.01f);
            Assert.Equal(-10, At("Camera").z);
        }
    }

    [Fact]
    public void MeetingChaoWithSpaceHeldSendsTheLiquidUp()
    {
        Gameplay();
        Meet("AguaL", "Chao");
        Keys();
        Assert.Equal(0, At("AguaL").y);
        // Frame runs its physics step before contacts, so a force added during this contact moves
        // the liquid only in the following frame.
        Meet("AguaL", "Chao", Space);
        Keys();
        Assert.True(At("AguaL").y > 0);
    }

    [Fact]
    public void TheIceBreaksChaoQuebradoAndTheLiquidDoesNot()
    {
        Gameplay();
        Meet("AguaL", "ChaoQuebrado");
        Assert.NotNull(GameObject.Find("ChaoQuebrado"));
        Keys(Q, W);
        Meet("AguaS", "ChaoQuebrado");
        Assert.Null(GameObject.Find("ChaoQuebrado"));
    }

    [Fact]
    public void TheTrapKillsTheIceAndTheVapourPassesItEvenAfterTurningBack()
    {
        Gameplay(Q);
        // A false return means the pair was inactive or ignored. This is checked again after
        // cycling back through ice and liquid, because deactivating a form clears its ignored
        // pairs.
        Assert.False(Meet("AguaG", "Armadilha"));
        Keys(W);
        Keys(E);
        Assert.True(Meet("AguaL", "Armadilha"));
        Assert.Equal("Gameplay", Scene);
        Keys(Q);
        Assert.False(Meet("AguaG", "Armadilha"));
        Keys(W);
        Meet("AguaS", "Armadilha");
        Assert.Equal("Morte", Scene);
    }

    [Fact]
    public void LiquidAndVapourPassTheAirVentAndTheIceMeetsIt()
    {
        Gameplay();
        Assert.False(Meet("AguaL", "Entradasdear"));
        Keys(Q);
        Assert.False(Meet("AguaG", "Entradasdear"));
        Keys(W);
        // Only the ice's contact with the vent is expected to be delivered.
        Assert.True(Meet("AguaS", "Entradasdear"));
    }

    [Fact]
    public void BandeiraEndsTheLevelForEachFormAndFimForLiquidAndIce()
    {
        foreach (var (keys, form) in Forms)
        {
            Gameplay(keys);
            Meet(form, "Bandeira");
            Assert.Equal("Fim", Scene);
            Gameplay(keys);
            Meet(form, "Fim");
            // The vapour's contact with Fim is expected to leave the scene in Gameplay.
            Assert.Equal(form == "AguaG" ? "Gameplay" : "Fim", Scene);
        }
    }
}
