/*
 * Travel on the world map: Move_Poule_World_map walking the chicken and the camera along "Paths".
 */
using UnityEngine;
using Xunit;

public class WorldMapTests : SceneTest
{
    Move_Poule_World_map mover;
    Transform poule;
    GameObject[] body;

    // "Paths" with the given waypoints, the chicken at the first one, and the camera holding the mover.
    void World(params (string name, float x, float y)[] waypoints)
    {
        // Waypoints are made in list order as children of Paths, so their order among the children
        // follows the list.
        Transform paths = Make("Paths").transform;
        foreach ((string name, float x, float y) in waypoints)
            Make(name, x, y, paths);
        // The chicken starts on the first waypoint, and its body parts are laid out under corp (1)
        // as side, up and down.
        poule = Make("img_poule", waypoints[0].x, waypoints[0].y).transform;
        Transform corp = Make("corp (1)", 0, 0, poule).transform;
        body = new[] { Make("side", 0, 0, corp), Make("up", 0, 0, corp), Make("down", 0, 0, corp) };
        // Under side, aile is the first child, which is used below to tell whether side is shown,
        // and roue carries roue_rotation.
        Make("aile", 0, 0, body[0].transform);
        Make("roue", 0, 0, body[0].transform).AddComponent<roue_rotation>();
        body[1].AddComponent<SpriteRenderer>();
        body[2].AddComponent<SpriteRenderer>();
        // The camera holds touchcount along with the mover, and Stars_effect starts out of the way
        // at (-9, -9).
        GameObject cam = Make("MainCamera");
        cam.AddComponent<touchcount>();
        mover = cam.AddComponent<Move_Poule_World_map>();
        Make("Stars_effect", -9, -9);
        // One frame lets the scripts start before a test calls move.
        Frames(0.02f);
    }

    [Fact]
    public void Move_WalksTheChickenToTheLevelAndShowsTheStarsThere()
    {
        World(("0", 0, 0), ("_a", 2, 0), ("1", 2, 2));
        GameObject stars = GameObject.Find("Stars_effect");
        // Level 1 is reached through _a at (2, 0) and then 1 at (2, 2); the stars stay hidden
        // during the walk and then sit at the level's y of 2.
        mover.move(poule, 1);
        Frames(0.5f);
        Assert.False(stars.activeInHierarchy);
        Frames(3);
        // The whole trip gets 3.5 s, and the position is compared rounded to one decimal.
        Assert.Equal(2, poule.position.x, 1);
        Assert.Equal(2, poule.position.y, 1);
        Assert.True(stars.activeInHierarchy);
        Assert.Equal(2, stars.transform.position.y);
    }

    [Fact]
    public void Route_StartsAtLevelMinusOneSkipsNamedWaypointsAndStopsAtLevel()
    {
        // For level 2 the route begins at waypoint 1, so _a before it is never approached; the
        // chicken passes through _b and ends on 2 without going on to _c or 3.
        World(("0", 0, 0), ("_a", 0, 3), ("1", 3, 0), ("P", 4.5f, 3), ("_b", 6, 3), ("2", 6, 0), ("_c", 6, -3), ("3", 9, 0));
        float nearA = 9, nearB = 9;
        mover.move(poule, 2);
        // 600 steps of 0.02 s make 12 s, and the closest approach to _a and to _b is recorded at
        // each step.
        for (int i = 0; i < 600; i++)
        {
            Host.Step(0.02f);
            nearA = System.Math.Min(nearA, Vector2.Distance(poule.position, new Vector2(0, 3)));
            nearB = System.Math.Min(nearB, Vector2.Distance(poule.position, new Vector2(6, 3)));
        }
        Assert.True(nearA > 1);
        Assert.True(nearB < 0.2f);
        Assert.Equal(6, poule.position.x, 1);
        Assert.Equal(0, poule.position.y, 1);
    }

    [Theory]
    [InlineData("_a", 0.04f)]
    [InlineData("_v", 0.08f)]
    [InlineData("_r", 0.02f)]
    public void Speed_DependsOnTheWaypointName(string name, float step)
    {
        // After 1.5 s the chicken is still heading for the named waypoint at (8, 0), so one 0.02 s
        // step measures its speed: 0.04 is 2 units a second after _a, 0.08 is 4 after _v and 0.02
        // is 1 after _r.
        World(("0", 0, 0), (name, 8, 0), ("1", 8, 1));
        mover.move(poule, 1);
        Frames(1.5f);
        float x = poule.position.x;
        Host.Step(0.02f);
        Assert.Equal(step, poule.position.x - x, 3);
    }

    // The chicken faces left, as it goes; the target scale keeps that sign.
    [Theory]
    [InlineData("Spec_m", 0)]
    [InlineData("Spec_p", 0.35f)]
    [InlineData("Spec_j", 0.6f)]
    public void Scale_HeadsForTheSizeOfSpecWaypoints(string name, float size)
    {
        // Over 8 s both axes settle within 0.05 of the size for the Spec waypoint: 0 for Spec_m,
        // 0.35 for Spec_p and 0.6 for Spec_j.
        World(("0", 10, 0), (name, 0, 0), ("1", 0, 1));
        poule.localScale = new Vector3(-1, 1, 1);
        mover.move(poule, 1);
        Frames(8);
        Assert.Equal(-size, poule.localScale.x, 0.05);
        Assert.Equal(size, poule.localScale.y, 0.05);
    }

    [Theory]
    [InlineData("_a", -1)]
    [InlineData("_S", 1)]
    public void Facing_FlipsTowardTheTargetExceptAtSWaypoints(string name, float sign)
    {
        // Starting at (4, 0), the target lies to the left: toward an _a waypoint the x scale flips
        // to -1, while toward _S it stays at its starting 1.
        World(("0", 4, 0), (name, 0, 0), ("1", 0, 1));
        mover.move(poule, 1);
        Frames(2);
        Assert.Equal(sign, poule.localScale.x);
    }

    // Index 0 is shown by its children's activity, 1 and 2 by their SpriteRenderers.
    [Theory]
    [InlineData(4, 0, 0)]
    [InlineData(0, 4, 1)]
    [InlineData(0, -4, 2)]
    public void BodyPart_FollowsTheDirection(float x, float y, int shown)
    {
        // A target to the right shows side, one above shows up and one below shows down, each
        // checked after 1.5 s of travel.
        World(("0", 0, 0), ("1", x, y));
        mover.move(poule, 1);
        Frames(1.5f);
        // side counts as shown when its first child, aile, is active.
        Assert.Equal(shown == 0, body[0].transform.GetChild(0).gameObject.activeInHierarchy);
        Assert.Equal(shown == 1, body[1].GetComponent<SpriteRenderer>().enabled);
        Assert.Equal(shown == 2, body[2].GetComponent<SpriteRenderer>().enabled);
    }

    [Fact]
    public void Trip_TurnsTheWheelAndHoldsTheCameraOnlyUntilArrival()
    {
        World(("0", 0, 0), ("1", 2, 0));
        Transform roue = body[0].transform.Find("roue");
        GameObject cam = GameObject.Find("MainCamera");
        mover.move(poule, 1);
        // move is also called with the camera's own transform, and during the trip touchcount is
        // disabled and waiting.
        mover.move(cam.transform, 1);
        Frames(0.5f);
        // The wheel has not turned after 0.5 s but has turned by 1.5 s; from 3.5 s to 4.5 s its
        // angle holds, and touchcount is enabled again.
        Assert.Equal(0, roue.eulerAngles.z);
        Assert.False(cam.GetComponent<touchcount>().enabled);
        Assert.True(cam.GetComponent<touchcount>().is_waiting);
        Frames(1);
        Assert.True(roue.eulerAngles.z > 0);
        Frames(2);
        float turned = roue.eulerAngles.z;
        Frames(1);
        Assert.Equal(turned, roue.eulerAngles.z);
        Assert.True(cam.GetComponent<touchcount>().enabled);
        Assert.False(cam.GetComponent<touchcount>().is_waiting);
    }
}
