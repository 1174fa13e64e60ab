/*
 * The player's 2D triggers: PlatformDetector, Torch_Trigger, pieceDetector and secret_gestion
 * with secret_block, driven by moving the player into colliders.
 */
using UnityEngine;
using Xunit;

public class TriggerTests : SceneTest
{
    /// <summary>
    /// player holds update_info and water_info, and detector is its child on layer 9 with the
    /// detection scripts and their collider.
    /// </summary>
    GameObject player;
    GameObject detector;

    // The player's state on the parent, its detectors on a layer 9 child.
    public TriggerTests()
    {
        // Both start at x = -10, far from every collider the tests place at x = 5 or x = 50.
        player = Make("Player", -10, 0);
        player.AddComponent<update_info>();
        player.AddComponent<water_info>();
        detector = Make("Detector", -10, 0, player.transform);
        detector.layer = 9;
        detector.AddComponent<Collider2D>();
        detector.AddComponent<PlatformDetector>();
        detector.AddComponent<pieceDetector>();
        detector.AddComponent<secret_gestion>();
    }

    /// <summary>
    /// Only the parent moves and the child detector follows it; the two frames give the triggers
    /// time to fire on enter or exit.
    /// </summary>
    void MoveTo(float x)
    {
        player.transform.position = new Vector3(x, 0, 0);
        Frames(0.04f);
    }

    [Fact]
    public void PlatformDetector_SetsInplatWhileOnALayer12Platform()
    {
        // The platform's layer is set after the collider is added, through the component's
        // gameObject.
        Make("Platform", 5, 0).AddComponent<Collider2D>().gameObject.layer = 12;
        MoveTo(5);
        Assert.True(player.GetComponent<update_info>().inplat);
        MoveTo(-10);
        Assert.False(player.GetComponent<update_info>().inplat);
    }

    /// <summary>
    /// Only a layer 9 detector with the plain name at full width switches a lit torch off; the
    /// secret name, a width of 0.2 or layer 22 leave the light on, and leaving always lights it.
    /// </summary>
    [Theory]
    [InlineData(9, "Detector", 1f, true, false)]
    [InlineData(9, "Detector secret", 1f, true, true)]
    [InlineData(9, "Detector", 0.2f, false, true)]
    [InlineData(22, "Detector", 1f, false, true)]
    public void Torch_SwitchesItsLightByLayerNameAndSize(int layer, string name, float scale, bool before, bool after)
    {
        GameObject torch = Make("Torch", 5, 0);
        torch.AddComponent<Collider2D>();
        torch.AddComponent<Torch_Trigger>();
        GameObject light = Make("Point light", 5, 0, torch.transform);
        light.SetActive(before);
        detector.layer = layer;
        detector.name = name;
        detector.transform.localScale = new Vector3(scale, 1, 1);
        MoveTo(5);
        Assert.Equal(after, light.activeInHierarchy);
        MoveTo(-10);
        Assert.True(light.activeInHierarchy);
    }

    /// <summary>
    /// Only a clone touched under water moves to layer 4; a clone on dry land and an underwater
    /// object without (Clone) in its name stay on layer 0.
    /// </summary>
    [Theory]
    [InlineData("grosse_piece_face(Clone)", true, 4)]
    [InlineData("Rubis(Clone)", false, 0)]
    [InlineData("Rubis", true, 0)]
    public void PieceDetector_SinksCoinClonesOnlyUnderWater(string name, bool underWater, int layer)
    {
        player.GetComponent<water_info>().sous_leau = underWater;
        GameObject coin = Make(name, 5, 0);
        coin.AddComponent<Collider2D>();
        MoveTo(5);
        Assert.Equal(layer, coin.layer);
    }

    [Theory]
    [InlineData(false, true)]
    [InlineData(true, false)]
    public void Secret_HidesTheTouchedBlockAndWithAllSecretEveryOne(bool allSecret, bool otherShown)
    {
        player.GetComponent<update_info>().all_secret = allSecret;
        GameObject block = Make("Block", 5, 0);
        // The far block at x = 50 is never touched, so it is hidden only when all_secret is set.
        GameObject other = Make("Far block", 50, 0);
        foreach (GameObject b in new[] { block, other })
        {
            b.tag = "secret";
            b.AddComponent<Collider2D>();
            b.AddComponent<secret_block>();
        }
        MoveTo(5);
        Assert.False(block.activeInHierarchy);
        Assert.Equal(otherShown, other.activeInHierarchy);
    }
}
