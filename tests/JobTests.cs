using System;
using System.Linq;
using UnityEngine;
using Xunit;

// One class, so that its tests run one after the other on the one scene.
public class JobTests
{
    [Fact]
    public void XSwitchesTheCameraBetweenFirstAndThirdPerson()
    {
        Example example = Example.Build();
        example.Start();
        Assert.Equal("(0, 0.75, -1.5) 80", View(example));
        // The empty and "Z" frames show that the first-person view holds until X is pressed again.
        foreach (string keys in new[] { "X", "", "Z" })
        {
            example.Frame(keys);
            Assert.Equal("(0, 0.75, 0.33) 65", View(example));
        }
        example.Frame("X");
        Assert.Equal("(0, 0.75, -1.5) 80", View(example));
    }

    static string View(Example example)
    {
        return example.cameraMovement.gameCamera.transform.localPosition + " " + example.cameraMovement.myCamera.fieldOfView;
    }

    [Fact]
    public void StartLaysARowOfStandsAlongZ()
    {
        Example example = Example.Build("x=5", "interval=40", "end=100");
        example.Start();
        Transform template = example.gameControl.stand.transform;
        // Instantiate names each copy "Stand(Clone)", which sets it apart from the template.
        GameObject[] stands = GameObject.scene.Where(obj => obj.name == "Stand(Clone)").ToArray();
        // Stands start at -end and step by interval while below end, so -100 + 40k gives five; 100
        // itself gets none.
        Assert.Equal(new[] { -100f, -60, -20, 20, 60 }, stands.Select(stand => stand.transform.position.z));
        Assert.All(stands, stand =>
        {
            Assert.Equal(new Vector3(5, template.position.y, stand.transform.position.z), stand.transform.position);
            Assert.Equal(template.rotation, stand.transform.rotation);
        });
    }

    // A net 2 segments wide and 3 high: vertical threads 0-2, 3-5 and 6-8 from the bottom up, horizontal ones from 9 on.
    // Each row names the joints of the first thread's bottom segment, the last thread's bottom segment and an inner one:
    // the body each is joined to (a segment by its index, or the barrier or corner that holds it) and its anchor's y.
    [Theory]
    [InlineData("Mode=0", 14, "Barrier(Clone) 1.8, #1 -0.9", "Barrier(Clone) 1.8, #7 -0.9", "#3 0.9, #5 -0.9")]
    [InlineData("Mode=1", 14, "Barrier(Clone) 1.8, #9 0.9, #1 -0.9, #11 -0.9", "#10 0.9, Barrier(Clone) 1.8, #12 -0.9, #7 -0.9", "#11 0.9, #3 0.9, #12 0.9, #13 -0.9, #5 -0.9, #14 -0.9")]
    [InlineData("Mode=2", 2, "Barrier(Clone) 1.8, #9 0.9, #1 -0.9, #11 -0.9", "#10 0.9, #12 -0.9, #7 -0.9", "#11 0.9, #3 0.9, #12 0.9, #13 -0.9, #5 -0.9, #14 -0.9")]
    [InlineData("Mode=3", 4, "Barrier(Clone) 1.8, #9 0.9, #1 -0.9, #11 -0.9", "#10 0.9, Barrier(Clone) 1.8, #12 -0.9, #7 -0.9", "#11 0.9, #3 0.9, #12 0.9, #13 -0.9, #5 -0.9, #14 -0.9")]
    [InlineData("Mode=4", 0, "Corner0 1.8, #9 0.9, #1 -0.9, #11 -0.9", "#10 0.9, Corner2 1.8, #12 -0.9, #7 -0.9", "#11 0.9, #3 0.9, #12 0.9, #13 -0.9, #5 -0.9, #14 -0.9")]
    [InlineData("Mode=4 Corners=3", 0, "none 0.9, none 0.9, none 0.9, none -0.9, none -0.9, none -0.9", "none 0.9, none 0.9, none 0.9, none -0.9, none -0.9, none -0.9", "none 0.9, none 0.9, none 0.9, none -0.9, none -0.9, none -0.9")]
    public void StartBuildsTheRopeNetInItsMode(string mode, int barriers, string firstThreadBottom, string lastThreadBottom, string inner)
    {
        // Splitting on spaces lets one row pass more than one setting, as "Mode=4 Corners=3" does.
        Example example = Example.Build(mode.Split(' ').Concat(new[] { "x_long=2", "y_long=3", "scale=2", "elastic=7" }).ToArray());
        // A rope segment that was already in the scene is not part of the net.
        GameObject placed = new GameObject("Placed") { tag = "MiddleThread" };
        HingeJoint placedJoint = placed.AddComponent<HingeJoint>();
        example.Start();
        NetCreateScript net = example.net;
        // Each of the 3 vertical threads has 3 segments and each of the 4 horizontal threads has
        // 2, so 9 + 8 = 17 segments.
        Assert.Equal(3 * 3 + 4 * 2, net.RopeSegments.Length);
        Assert.DoesNotContain(placed, net.RopeSegments);
        // Building the net with elastic=7 must leave the spring of a segment that was placed
        // earlier untouched.
        Assert.False(placedJoint.useSpring);
        Assert.All(net.RopeSegments, seg =>
        {
            Assert.Equal(new Vector3(0.2f, 2, 0.2f), seg.transform.localScale);
            Assert.Same(net.Parent.transform, seg.transform.parent);
            Assert.All(seg.GetComponents<HingeJoint>(), joint => Assert.True(joint.useSpring && joint.spring.spring == 7));
        });
        Assert.Equal(barriers, GameObject.FindGameObjectsWithTag("Barrier").Length);
        // Every vertical thread's joint to a barrier or a corner is anchored at the thread's end: 1.8 at the bottom, -1.8 at the top.
        for (int index = 0; index < 9; index++)
        {
            // Indexes 0, 3 and 6 are the bottom segments, so they are anchored at 1.8 and the
            // others at -1.8.
            Assert.All(net.RopeSegments[index].GetComponents<HingeJoint>().Where(joint => joint.connectedBody != null && joint.connectedBody.gameObject.tag != "MiddleThread"), joint => Assert.Equal(index % 3 == 0 ? 1.8f : -1.8f, joint.anchor.y));
        }
        Assert.Equal(firstThreadBottom, Joints(net, net.RopeSegments[0]));
        Assert.Equal(lastThreadBottom, Joints(net, net.RopeSegments[6]));
        Assert.Equal(inner, Joints(net, net.RopeSegments[4]));
        // This is a 120° turn about the (1, 1, 1) axis, since 2·acos(0.5) = 120°.
        Assert.Equal(new Quaternion(0.5f, 0.5f, 0.5f, 0.5f), net.Parent.transform.rotation);
    }

    static string Joints(NetCreateScript net, GameObject seg)
    {
        // Invariant formatting keeps a dot as the decimal sign in every culture.
        return string.Join(", ", seg.GetComponents<HingeJoint>().Select(joint => FormattableString.Invariant($"{Body(net, joint.connectedBody)} {joint.anchor.y}")));
    }

    static string Body(NetCreateScript net, Rigidbody body)
    {
        if (body == null)
        {
            return "none";
        }
        int index = Array.IndexOf(net.RopeSegments, body.gameObject);
        // A body outside the net is named by its parent, the barrier or corner that holds it.
        return index >= 0 ? "#" + index : body.gameObject.transform.parent.gameObject.name;
    }
}
