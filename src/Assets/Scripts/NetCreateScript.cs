/*
 * Builds a physics net at startup. It lays out vertical and horizontal rope segments on a grid
 * under Parent and gives every hinge joint on them the same spring strength. Then, by Mode, it
 * wires each segment's six hinge joints to its neighbours along the thread, to crossing segments,
 * to newly spawned barrier objects or to supplied corner objects, and destroys the joints it
 * leaves unused. All work happens once in Start, and the connection methods rely on the index
 * layout of RopeSegments that Start fills before calling them. The whole net is finally turned by
 * rotating Parent.
 */
using UnityEngine;

public class NetCreateScript : MonoBehaviour
{
    /// <summary>
    /// Prefab cloned for every segment. The connection code indexes its HingeJoint components 0 to
    /// 5 and reads a Rigidbody, so it must carry at least six HingeJoints in a fixed order. Along a
    /// thread, joint 1 links the lower or left neighbour and joint 4 the upper or right one; joints
    /// 0, 2, 3 and 5 link crossing segments.
    /// </summary>
    public GameObject RopeSegment;
    /// <summary>
    /// Number of segments in each horizontal thread; there are x_long + 1 vertical threads, at x =
    /// 0, 2·scale, up to 2·x_long·scale.
    /// </summary>
    public int x_long;
    /// <summary>
    /// Number of segments in each vertical thread; there are y_long + 1 horizontal threads.
    /// </summary>
    public int y_long;
    /// <summary>
    /// Filled in Start: indices 0 to (x_long + 1)·y_long − 1 hold vertical segments column by
    /// column, and the rest hold horizontal segments row by row.
    /// </summary>
    public GameObject[] RopeSegments;
    /// <summary>
    /// Prefab cloned for each end anchor in modes 0 to 3. Its hierarchy must hold at least two
    /// HingeJoints and two Rigidbodies, since index 1 of each is used.
    /// </summary>
    public GameObject Barrier;
    /// <summary>
    /// Set in Start from the objects tagged Barrier that exist at that moment, before the mode
    /// methods spawn any clones of Barrier.
    /// </summary>
    public GameObject[] Barriers;
    /// <summary>
    /// Grid unit: segment spacing is 2·scale, segment thickness 0.1·scale, and joint anchors and
    /// barrier offsets are multiples of it.
    /// </summary>
    public float scale;
    /// <summary>
    /// Chooses the wiring in Start: 0 to 4 select a connection method. Any other value leaves the
    /// joints linked as the prefab had them, apart from the spring settings and anchor flip.
    /// </summary>
    public int Mode;
    /// <summary>
    /// Spring strength written into every segment joint; the int converts to the float
    /// JointSpring.spring.
    /// </summary>
    public int elastic;
    /// <summary>
    /// Every segment and spawned barrier is parented here, and its rotation is set last in Start to
    /// turn the whole net.
    /// </summary>
    public GameObject Parent;
    /// <summary>
    /// Used only in mode 4, and only when it has at least four entries. Entries 0 and 1 take the
    /// bottom and top of the leftmost vertical thread, and 2 and 3 the bottom and top of the
    /// rightmost one. Each needs at least two HingeJoints and two Rigidbodies in its hierarchy.
    /// </summary>
    public GameObject[] Corners;
    // Start is called before the first frame update
    void Start()
    {
        // One slot per segment: x_long + 1 vertical threads of y_long segments plus y_long + 1
        // horizontal threads of x_long segments. With x_long = 2 and y_long = 3 that is 3·3 + 4·2
        // = 17 slots, with verticals at 0 to 8 and horizontals at 9 to 16.
        RopeSegments = new GameObject[(x_long + 1) * y_long + (y_long + 1) * x_long];
        for (int i = 0; i <= x_long; i++)
        {
            for (int j = 0; j < y_long; j++)
            {
                // Vertical segment j of column i is centred at (2i·scale, 2j·scale), so the lowest
                // segment of each column is centred on y = 0.
                GameObject seg = Instantiate(RopeSegment, new Vector3(i * 2 * scale, j * 2 * scale, 0), new Quaternion(0, 0, 0, 0));
                // Scale is set before parenting. The Transform.parent setter keeps world scale, so
                // if Parent is scaled, the stored localScale is recomputed to match.
                seg.GetComponent<Transform>().localScale = new Vector3(0.1f * scale, scale, 0.1f * scale);
                seg.GetComponent<Transform>().parent = Parent.transform;
                // Column-major index: with y_long = 3, column 1 segment 2 lands at 1·3 + 2 = 5.
                RopeSegments[i * y_long + j] = seg;
            }

        }
        for (int i = 0; i <= y_long; i++)
        {
            for (int j = 0; j < x_long; j++)
            {
                // Horizontal segment j of row i is centred at ((2j + 1)·scale, (2i − 1)·scale).
                // That is halfway between vertical columns j and j + 1, one scale unit below the
                // centre of vertical segment i and one above that of segment i − 1. Row 0
                // therefore lies at y = −scale, below the lowest vertical segment.
                GameObject seg = Instantiate(RopeSegment, new Vector3((j * 2 + 1) * scale, (i * 2 - 1) * scale, 0), new Quaternion(0.5f, 0.5f, -0.5f, 0.5f));
                seg.GetComponent<Transform>().localScale = new Vector3(0.1f * scale, scale, 0.1f * scale);
                seg.GetComponent<Transform>().parent = Parent.transform;
                // Horizontal segments follow all vertical ones. With x_long = 2 and y_long = 3 the
                // offset is 9, so row 2, segment 1 sits at 9 + 2·2 + 1 = 14.
                RopeSegments[y_long * (x_long + 1) + i * x_long + j] = seg;
            }
        }

        // Runs before any wiring, so every joint on every segment gets the spring settings and the
        // anchor flip, including joints the mode methods later destroy.
        foreach (GameObject rope in RopeSegments)
        {
            HingeJoint[] JointsList = rope.GetComponents<HingeJoint>();
            foreach (HingeJoint joint in JointsList)
            {
                // JointSpring is a struct returned by a property, so it is copied out, edited and
                // assigned back. Only its spring value changes; the damper and target keep the
                // prefab's values.
                JointSpring spring;
                spring = joint.spring;
                spring.spring = elastic;
                joint.spring = spring;
                // With useSpring on, the hinge pulls toward its spring target with strength
                // elastic.
                joint.useSpring = true;
                // Mirrors each joint's anchor across the segment's local X-Z plane, so an anchor
                // at y = 0.9 moves to −0.9. Joints that the mode methods tie to barriers or
                // corners get fresh anchors afterwards, which replace this flipped value.
                Vector3 anchor = joint.anchor;
                anchor.y = anchor.y * -1;
                joint.anchor = anchor;
            }
        }
        Barriers = GameObject.FindGameObjectsWithTag("Barrier");
        //* auxiliary mode
        if (Mode == 0)
        {
            // Mode 0: each thread is chained only along its own length, with no links at
            // crossings.
            PerpendicularThreads();
        }
        //Mode = 1
        //The Net as it is
        else if (Mode == 1)
        {
            // Mode 1: crossings are linked and every thread end gets a spawned barrier.
            TotalNet();
        }
        //Mode = 2
        //Two edges are connected with two walls
        else if (Mode == 2)
        {
            // Mode 2: crossings are linked, and only the two ends of the leftmost vertical thread
            // get barriers.
            TwoEdgesConnected();
            }
        // Mode = 3
        // Four edges are connected to the four walls
        else if( Mode == 3)
        {
            // Mode 3: crossings are linked, and both ends of the leftmost and rightmost vertical
            // threads get barriers, four in all.
            FourEdgesConnected();
        }
        //Mode = 4
        //Four corners of the Net get connected to the given corner objects
        else if (Mode == 4)
        {
            // With fewer than four corners nothing is wired, and the net keeps the prefab's joint
            // links.
            if(Corners.Length >= 4)
            {
                FourCornersConnected();
            }
        }
        // Set after all wiring. Quaternion(0.5, 0.5, 0.5, 0.5) is a 120° turn about the (1, 1, 1)
        // diagonal that maps X to Y and Y to Z, so a net laid out in Parent's XY plane ends up in
        // the world YZ plane when Parent had no rotation before. Every parented segment and
        // barrier turns with it about Parent's position.
        Parent.transform.rotation = new Quaternion(0.5f, 0.5f, 0.5f, 0.5f);
    }

    /// <summary>
    /// Connects the perpendicular threads
    /// </summary>
    void PerpendicularThreads()
    {
        //For the vertical threads
        for (int i = 0; i <= x_long; i++)//times
        {
            // Vertical pass: for each of the x_long + 1 columns, chains segment j to j − 1 through
            // joint 1 and to j + 1 through joint 4, and ends the column with a spawned barrier at
            // each end. Every thread, vertical and horizontal, gets two barriers, so x_long = 2
            // and y_long = 3 spawn 2·3 + 2·4 = 14.
            for (int j = 0; j < y_long; j++)//down
            {
                // Column-major index of segment j in column i, matching the layout Start wrote.
                GameObject seg = RopeSegments[i * y_long + j];
                // GetComponents returns a snapshot array, and Destroy only takes effect after the
                // current update. The indices 0 to 5 therefore stay the same while joints are
                // rewired and removed below.
                HingeJoint[] JointsList = seg.GetComponents<HingeJoint>();
                // When y_long is 1, the single segment is both first and last, so it gets a
                // barrier at each end and no neighbour link.
                if (j == 0)
                {
                    // The bottom barrier sits at y = −3.5·scale, which is 3.5·scale below the
                    // centre of segment 0 at y = 0. The top and side barriers keep the same
                    // 3.5·scale gap from their end segment.
                    GameObject PeakBar = Instantiate(Barrier, new Vector3(i * 2 * scale, -3.5f * scale, 0), new Quaternion(-0.5f, 0.5f, -0.5f, 0.5f));
                    PeakBar.GetComponent<Transform>().parent = Parent.transform;
                    // Unlike the segments, the barrier is parented first, so this scale is
                    // relative to Parent.
                    PeakBar.GetComponent<Transform>().localScale = new Vector3(scale, scale, scale);
                    // Links both ways: the barrier's second joint in its hierarchy holds the
                    // segment, and below, the segment's joint 1 holds the barrier's second
                    // Rigidbody.
                    PeakBar.GetComponentsInChildren<HingeJoint>()[1].connectedBody = seg.GetComponent<Rigidbody>();
                    PeakBar.GetComponentsInChildren<HingeJoint>()[0].anchor = new Vector3(-0.5f, 0, 0);
                    PeakBar.GetComponentsInChildren<HingeJoint>()[1].anchor = new Vector3(0, -0.9f, 0);
                    JointsList[1].connectedBody = PeakBar.GetComponentsInChildren<Rigidbody>()[1];
                    // Replaces the anchor flipped in Start, putting the hinge 0.9·scale along the
                    // segment's local up axis.
                    JointsList[1].anchor = new Vector3(0, 0.9f * scale, 0);
                }
                else if (j > 0)
                {
                    // Previous segment of the same column, index i·y_long + j − 1.
                    JointsList[1].connectedBody = RopeSegments[i * y_long + j - 1].GetComponent<Rigidbody>();
                }
                if (j == y_long - 1)
                {
                    // Top barrier: with y_long = 3, the last segment is centred at 4·scale and the
                    // barrier at (2·3 + 1.5)·scale = 7.5·scale, again 3.5·scale away.
                    GameObject PeakBar = Instantiate(Barrier, new Vector3(i * 2 * scale, (2 * y_long + 1.5f) * scale, 0), new Quaternion(0.5f, 0.5f, 0.5f, 0.5f));
                    PeakBar.GetComponent<Transform>().parent = Parent.transform;
                    PeakBar.GetComponent<Transform>().localScale = new Vector3(scale, scale, scale);
                    PeakBar.GetComponentsInChildren<HingeJoint>()[1].connectedBody = seg.GetComponent<Rigidbody>();
                    PeakBar.GetComponentsInChildren<HingeJoint>()[0].anchor = new Vector3(-0.5f, 0, 0);
                    PeakBar.GetComponentsInChildren<HingeJoint>()[1].anchor = new Vector3(0, -0.9f, 0);
                    JointsList[4].connectedBody = PeakBar.GetComponentsInChildren<Rigidbody>()[1];
                    // Mirror of the bottom end: the anchor sits at −0.9·scale on the segment's
                    // local up axis.
                    JointsList[4].anchor = new Vector3(0, -0.9f * scale, 0);
                }
                else if (j < y_long - 1)
                {
                    // Next segment of the same column, index i·y_long + j + 1.
                    JointsList[4].connectedBody = RopeSegments[i * y_long + j + 1].GetComponent<Rigidbody>();
                }
                // Removing the four crossing joints leaves vertical and horizontal threads
                // unconnected to one another.
                Destroy(JointsList[0]);
                Destroy(JointsList[2]);
                Destroy(JointsList[3]);
                Destroy(JointsList[5]);
            }
        }
        //for the horizontal threads
        for (int i = 0; i <= y_long; i++)//up
        {
            // Horizontal pass: the same chaining runs along each of the y_long + 1 rows, with
            // barriers at the left and right ends.
            for (int j = 0; j < x_long; j++)//times
            {
                // Row i, position j in the horizontal block that starts after all vertical
                // segments.
                GameObject seg = RopeSegments[y_long * (x_long + 1) + i * x_long + j];
                HingeJoint[] JointsList = seg.GetComponents<HingeJoint>();
                if (j == 0)
                {
                    // Left barrier at x = −2.5·scale, 3.5·scale left of the first segment's centre
                    // at x = scale.
                    GameObject PeakBar = Instantiate(Barrier, new Vector3(-2.5f * scale, (i * 2 - 1) * scale, 0), new Quaternion(0, 1, 0, 0));
                    PeakBar.GetComponent<Transform>().parent = Parent.transform;
                    PeakBar.GetComponent<Transform>().localScale = new Vector3(scale, scale, scale);
                    PeakBar.GetComponentsInChildren<HingeJoint>()[1].connectedBody = seg.GetComponent<Rigidbody>();
                    PeakBar.GetComponentsInChildren<HingeJoint>()[0].anchor = new Vector3(-0.5f, 0, 0);
                    PeakBar.GetComponentsInChildren<HingeJoint>()[1].anchor = new Vector3(0, -0.9f, 0);
                    JointsList[1].connectedBody = PeakBar.GetComponentsInChildren<Rigidbody>()[1];
                    JointsList[1].anchor = new Vector3(0, 0.9f * scale, 0);
                }
                else if (j > 0)
                {
                    JointsList[1].connectedBody = RopeSegments[y_long * (x_long + 1) + i * x_long + j - 1].GetComponent<Rigidbody>();
                }
                if (j == x_long - 1)
                {
                    // Right barrier at (2·x_long + 2.5)·scale. With x_long = 2 that is 6.5·scale,
                    // 3.5·scale right of the last segment, which is centred at 3·scale.
                    GameObject PeakBar = Instantiate(Barrier, new Vector3((2 * x_long + 2.5f) * scale, (i * 2 - 1) * scale, 0), new Quaternion(0, 0, 0, 0));
                    PeakBar.GetComponent<Transform>().parent = Parent.transform;
                    PeakBar.GetComponent<Transform>().localScale = new Vector3(scale, scale, scale);
                    PeakBar.GetComponentsInChildren<HingeJoint>()[1].connectedBody = seg.GetComponent<Rigidbody>();
                    PeakBar.GetComponentsInChildren<HingeJoint>()[0].anchor = new Vector3(-0.5f, 0, 0);
                    PeakBar.GetComponentsInChildren<HingeJoint>()[1].anchor = new Vector3(0, -0.9f, 0);
                    JointsList[4].connectedBody = PeakBar.GetComponentsInChildren<Rigidbody>()[1];
                    JointsList[4].anchor = new Vector3(0, -0.9f * scale, 0);
                }
                else if (j < x_long - 1)
                {
                    JointsList[4].connectedBody = RopeSegments[y_long * (x_long + 1) + i * x_long + j + 1].GetComponent<Rigidbody>();
                }
                // As in the vertical pass, no crossing joints remain.
                Destroy(JointsList[0]);
                Destroy(JointsList[2]);
                Destroy(JointsList[3]);
                Destroy(JointsList[5]);
            }
        }

    }

    /// <summary>
    /// Connects the net as a whole
    /// </summary>
    void TotalNet()
    {
        //For the vertical threads
        for (int i = 0; i <= x_long; i++)//times
        {
            // Vertical pass: each column is chained along its length with barriers at both ends,
            // as in mode 0. Its crossing joints are tied to the horizontal segments that meet its
            // two ends. Joints 0 and 3 reach the segment to the left (row position i − 1) at the
            // lower and upper ends, and joints 2 and 5 reach the segment to the right (position
            // i).
            for (int j = 0; j < y_long; j++)//down
            {
                GameObject seg = RopeSegments[i * y_long + j];
                HingeJoint[] JointsList = seg.GetComponents<HingeJoint>();
                // Leftmost column: no horizontal segment lies to its left, so joints 0 and 3 are
                // removed.
                if (i == 0)
                {
                    Destroy(JointsList[0]);//a simple node to aid to backwards
                    if (j == 0)
                    {
                        // Each column's barriers sit at x = 2i·scale, directly under and over that
                        // column.
                        GameObject PeakBar = Instantiate(Barrier, new Vector3(i * 2 * scale, -3.5f * scale, 0), new Quaternion(-0.5f, 0.5f, -0.5f, 0.5f));
                        PeakBar.GetComponent<Transform>().parent = Parent.transform;
                        PeakBar.GetComponent<Transform>().localScale = new Vector3(scale, scale, scale);
                        PeakBar.GetComponentsInChildren<HingeJoint>()[1].connectedBody = seg.GetComponent<Rigidbody>();
                        PeakBar.GetComponentsInChildren<HingeJoint>()[0].anchor = new Vector3(-0.5f, 0, 0);
                        PeakBar.GetComponentsInChildren<HingeJoint>()[1].anchor = new Vector3(0, -0.9f, 0);
                        JointsList[1].connectedBody = PeakBar.GetComponentsInChildren<Rigidbody>()[1];
                        JointsList[1].anchor = new Vector3(0, 0.9f * scale, 0);
                    }
                    else
                    {
                        JointsList[1].connectedBody = RopeSegments[i * y_long + j - 1].GetComponent<Rigidbody>();
                    }
                    // Horizontal segment in row j at position i, to the right of this segment's
                    // lower end. With x_long = 2, y_long = 3, i = 0 and j = 1, that is 9 + 1·2 + 0
                    // = 11.
                    JointsList[2].connectedBody = RopeSegments[y_long * (x_long + 1) + j * x_long + i].GetComponent<Rigidbody>();
                    Destroy(JointsList[3]);
                    if (j == y_long - 1)
                    {
                        GameObject PeakBar = Instantiate(Barrier, new Vector3(i * 2 * scale, (2 * y_long + 1.5f) * scale, 0), new Quaternion(0.5f, 0.5f, 0.5f, 0.5f));
                        PeakBar.GetComponent<Transform>().parent = Parent.transform;
                        PeakBar.GetComponent<Transform>().localScale = new Vector3(scale, scale, scale);
                        PeakBar.GetComponentsInChildren<HingeJoint>()[1].connectedBody = seg.GetComponent<Rigidbody>();
                        PeakBar.GetComponentsInChildren<HingeJoint>()[0].anchor = new Vector3(-0.5f, 0, 0);
                        PeakBar.GetComponentsInChildren<HingeJoint>()[1].anchor = new Vector3(0, -0.9f, 0);
                        JointsList[4].connectedBody = PeakBar.GetComponentsInChildren<Rigidbody>()[1];
                        JointsList[4].anchor = new Vector3(0, -0.9f * scale, 0);
                    }
                    else
                    {
                        JointsList[4].connectedBody = RopeSegments[i * y_long + j + 1].GetComponent<Rigidbody>();
                    }
                    // Row j + 1, the row at this segment's upper end; for the same example that is
                    // 9 + 2·2 + 0 = 13.
                    JointsList[5].connectedBody = RopeSegments[y_long * (x_long + 1) + (j + 1) * x_long + i].GetComponent<Rigidbody>();
                }
                else if (i < x_long)
                {
                    // Interior column: all four crossing joints are used. Joint 0 takes row j,
                    // position i − 1, the segment to the left.
                    JointsList[0].connectedBody = RopeSegments[y_long * (x_long + 1) + j * x_long + i - 1].GetComponent<Rigidbody>();
                    if (j == 0)
                    {
                        GameObject PeakBar = Instantiate(Barrier, new Vector3(i * 2 * scale, -3.5f * scale, 0), new Quaternion(-0.5f, 0.5f, -0.5f, 0.5f));
                        PeakBar.GetComponent<Transform>().parent = Parent.transform;
                        PeakBar.GetComponent<Transform>().localScale = new Vector3(scale, scale, scale);
                        PeakBar.GetComponentsInChildren<HingeJoint>()[1].connectedBody = seg.GetComponent<Rigidbody>();
                        PeakBar.GetComponentsInChildren<HingeJoint>()[0].anchor = new Vector3(-0.5f, 0, 0);
                        PeakBar.GetComponentsInChildren<HingeJoint>()[1].anchor = new Vector3(0, -0.9f, 0);
                        JointsList[1].connectedBody = PeakBar.GetComponentsInChildren<Rigidbody>()[1];
                        JointsList[1].anchor = new Vector3(0, 0.9f * scale, 0);
                    }
                    else
                    {
                        JointsList[1].connectedBody = RopeSegments[i * y_long + j - 1].GetComponent<Rigidbody>();
                    }
                    JointsList[2].connectedBody = RopeSegments[y_long * (x_long + 1) + j * x_long + i].GetComponent<Rigidbody>();
                    // Joint 3 takes row j + 1, position i − 1. With x_long = 2, y_long = 3, i = 1
                    // and j = 0, that is 9 + 1·2 + 0 = 11.
                    JointsList[3].connectedBody = RopeSegments[y_long * (x_long + 1) + (j + 1) * x_long + i - 1].GetComponent<Rigidbody>();
                    if (j == y_long - 1)
                    {
                        GameObject PeakBar = Instantiate(Barrier, new Vector3(i * 2 * scale, (2 * y_long + 1.5f) * scale, 0), new Quaternion(0.5f, 0.5f, 0.5f, 0.5f));
                        PeakBar.GetComponent<Transform>().parent = Parent.transform;
                        PeakBar.GetComponent<Transform>().localScale = new Vector3(scale, scale, scale);
                        PeakBar.GetComponentsInChildren<HingeJoint>()[1].connectedBody = seg.GetComponent<Rigidbody>();
                        PeakBar.GetComponentsInChildren<HingeJoint>()[0].anchor = new Vector3(-0.5f, 0, 0);
                        PeakBar.GetComponentsInChildren<HingeJoint>()[1].anchor = new Vector3(0, -0.9f, 0);
                        JointsList[4].connectedBody = PeakBar.GetComponentsInChildren<Rigidbody>()[1];
                        JointsList[4].anchor = new Vector3(0, -0.9f * scale, 0);
                    }
                    else
                    {
                        JointsList[4].connectedBody = RopeSegments[i * y_long + j + 1].GetComponent<Rigidbody>();
                    }
                    JointsList[5].connectedBody = RopeSegments[y_long * (x_long + 1) + (j + 1) * x_long + i].GetComponent<Rigidbody>();
                }
                else if (i == x_long)
                {
                    // Rightmost column: only the left-hand crossings exist, so joints 2 and 5 are
                    // removed.
                    JointsList[0].connectedBody = RopeSegments[y_long * (x_long + 1) + j * x_long + i - 1].GetComponent<Rigidbody>();
                    if (j == 0)
                    {
                        GameObject PeakBar = Instantiate(Barrier, new Vector3(i * 2 * scale, -3.5f * scale, 0), new Quaternion(-0.5f, 0.5f, -0.5f, 0.5f));
                        PeakBar.GetComponent<Transform>().parent = Parent.transform;
                        PeakBar.GetComponent<Transform>().localScale = new Vector3(scale, scale, scale);
                        PeakBar.GetComponentsInChildren<HingeJoint>()[1].connectedBody = seg.GetComponent<Rigidbody>();
                        PeakBar.GetComponentsInChildren<HingeJoint>()[0].anchor = new Vector3(-0.5f, 0, 0);
                        PeakBar.GetComponentsInChildren<HingeJoint>()[1].anchor = new Vector3(0, -0.9f, 0);
                        JointsList[1].connectedBody = PeakBar.GetComponentsInChildren<Rigidbody>()[1];
                        JointsList[1].anchor = new Vector3(0, 0.9f * scale, 0);
                    }
                    else
                    {
                        JointsList[1].connectedBody = RopeSegments[i * y_long + j - 1].GetComponent<Rigidbody>();
                    }
                    // Position i = x_long would step past the end of row j.
                    Destroy(JointsList[2]);
                    JointsList[3].connectedBody = RopeSegments[y_long * (x_long + 1) + (j + 1) * x_long + i - 1].GetComponent<Rigidbody>();
                    if (j == y_long - 1)
                    {
                        GameObject PeakBar = Instantiate(Barrier, new Vector3(i * 2 * scale, (2 * y_long + 1.5f) * scale, 0), new Quaternion(0.5f, 0.5f, 0.5f, 0.5f));
                        PeakBar.GetComponent<Transform>().parent = Parent.transform;
                        PeakBar.GetComponent<Transform>().localScale = new Vector3(scale, scale, scale);
                        PeakBar.GetComponentsInChildren<HingeJoint>()[1].connectedBody = seg.GetComponent<Rigidbody>();
                        PeakBar.GetComponentsInChildren<HingeJoint>()[0].anchor = new Vector3(-0.5f, 0, 0);
                        PeakBar.GetComponentsInChildren<HingeJoint>()[1].anchor = new Vector3(0, -0.9f, 0);
                        JointsList[4].connectedBody = PeakBar.GetComponentsInChildren<Rigidbody>()[1];
                        JointsList[4].anchor = new Vector3(0, -0.9f * scale, 0);
                    }
                    else
                    {
                        JointsList[4].connectedBody = RopeSegments[i * y_long + j + 1].GetComponent<Rigidbody>();
                    }
                    Destroy(JointsList[5]);
                }
            }
        }
        //For the horizontal ones
        for (int i = 0; i <= y_long; i++)//up
        {
            // Horizontal pass: each row is chained along its length, and its crossing joints are
            // tied to the vertical segments at its two ends. Joints 0 and 2 reach column j at the
            // segment's left end, and joints 3 and 5 reach column j + 1. Joints 0 and 3 take the
            // vertical segment below the row (i − 1), and joints 2 and 5 the one above (i).
            for (int j = 0; j < x_long; j++)//times
            {
                GameObject seg = RopeSegments[y_long * (x_long + 1) + i * x_long + j];
                HingeJoint[] JointsList = seg.GetComponents<HingeJoint>();
                if (j == 0)
                {
                    // Left barrier, placed as in mode 0.
                    GameObject PeakBar = Instantiate(Barrier, new Vector3(-2.5f * scale, (i * 2 - 1) * scale, 0), new Quaternion(0, 1, 0, 0));
                    PeakBar.GetComponent<Transform>().parent = Parent.transform;
                    PeakBar.GetComponent<Transform>().localScale = new Vector3(scale, scale, scale);
                    PeakBar.GetComponentsInChildren<HingeJoint>()[1].connectedBody = seg.GetComponent<Rigidbody>();
                    PeakBar.GetComponentsInChildren<HingeJoint>()[0].anchor = new Vector3(-0.5f, 0, 0);
                    PeakBar.GetComponentsInChildren<HingeJoint>()[1].anchor = new Vector3(0, -0.9f, 0);
                    JointsList[1].connectedBody = PeakBar.GetComponentsInChildren<Rigidbody>()[1];
                    JointsList[1].anchor = new Vector3(0, 0.9f * scale, 0);
                }
                else if (j > 0)
                {
                    JointsList[1].connectedBody = RopeSegments[y_long * (x_long + 1) + i * x_long + j - 1].GetComponent<Rigidbody>();
                }
                if (j == x_long - 1)
                {
                    // Right barrier, placed as in mode 0.
                    GameObject PeakBar = Instantiate(Barrier, new Vector3((2 * x_long + 2.5f) * scale, (i * 2 - 1) * scale, 0), new Quaternion(0, 0, 0, 0));
                    PeakBar.GetComponent<Transform>().parent = Parent.transform;
                    PeakBar.GetComponent<Transform>().localScale = new Vector3(scale, scale, scale);
                    PeakBar.GetComponentsInChildren<HingeJoint>()[1].connectedBody = seg.GetComponent<Rigidbody>();
                    PeakBar.GetComponentsInChildren<HingeJoint>()[0].anchor = new Vector3(-0.5f, 0, 0);
                    PeakBar.GetComponentsInChildren<HingeJoint>()[1].anchor = new Vector3(0, -0.9f, 0);
                    JointsList[4].connectedBody = PeakBar.GetComponentsInChildren<Rigidbody>()[1];
                    JointsList[4].anchor = new Vector3(0, -0.9f * scale, 0);
                    // The segment's own joint 4, just wired to the barrier, is destroyed here, so
                    // on this end only the barrier's joint holds the segment.
                    Destroy(JointsList[4]);
                }
                else if (j < x_long - 1)
                {
                    JointsList[4].connectedBody = RopeSegments[y_long * (x_long + 1) + i * x_long + j + 1].GetComponent<Rigidbody>();
                }
                // Bottom row: no vertical segment lies below it, so joints 0 and 3 are removed.
                if (i == 0)
                {
                    Destroy(JointsList[0]);
                    // Vertical segment 0 of column j, index j·y_long; with y_long = 3 and j = 1
                    // that is 3.
                    JointsList[2].connectedBody = RopeSegments[j * y_long + i].GetComponent<Rigidbody>();
                    Destroy(JointsList[3]);
                    JointsList[5].connectedBody = RopeSegments[(j + 1) * y_long + i].GetComponent<Rigidbody>();
                }
                else if (i < y_long)
                {
                    // Interior row: with y_long = 3, i = 1 and j = 0, joints 0, 2, 3 and 5 take
                    // indices 0, 1, 3 and 4, the segments below and above at both ends.
                    JointsList[0].connectedBody = RopeSegments[j * y_long + i - 1].GetComponent<Rigidbody>();
                    JointsList[2].connectedBody = RopeSegments[j * y_long + i].GetComponent<Rigidbody>();
                    JointsList[3].connectedBody = RopeSegments[(j + 1) * y_long + i - 1].GetComponent<Rigidbody>();
                    JointsList[5].connectedBody = RopeSegments[(j + 1) * y_long + i].GetComponent<Rigidbody>();
                }
                else if (i == y_long)
                {
                    // Top row: nothing lies above it, so joints 2 and 5 are removed.
                    JointsList[0].connectedBody = RopeSegments[j * y_long + i - 1].GetComponent<Rigidbody>();
                    Destroy(JointsList[2]);
                    JointsList[3].connectedBody = RopeSegments[(j + 1) * y_long + i - 1].GetComponent<Rigidbody>();
                    Destroy(JointsList[5]);
                }
            }
        }
    }

    /// <summary>
    /// Connects the two first edges
    /// </summary>
    void TwoEdgesConnected()
    {
        //For the vertical threads
        for (int i = 0; i <= x_long; i++)//times
        {
            // Crossings are wired exactly as in TotalNet, but only the leftmost column (i = 0)
            // gets barriers, one under its bottom and one above its top. Every other thread end
            // loses its end joint and hangs free, so two barriers are spawned in all.
            for (int j = 0; j < y_long; j++)//down
            {
                GameObject seg = RopeSegments[i * y_long + j];
                HingeJoint[] JointsList = seg.GetComponents<HingeJoint>();
                if (i == 0)
                {
                    Destroy(JointsList[0]);//a simple node to aid to backwards
                    if (j == 0)
                    {
                        GameObject PeakBar = Instantiate(Barrier, new Vector3(i * 2 * scale, -3.5f * scale, 0), new Quaternion(-0.5f, 0.5f, -0.5f, 0.5f));
                        PeakBar.GetComponent<Transform>().parent = Parent.transform;
                        PeakBar.GetComponent<Transform>().localScale = new Vector3(scale, scale, scale);
                        PeakBar.GetComponentsInChildren<HingeJoint>()[1].connectedBody = seg.GetComponent<Rigidbody>();
                        PeakBar.GetComponentsInChildren<HingeJoint>()[0].anchor = new Vector3(-0.5f, 0, 0);
                        PeakBar.GetComponentsInChildren<HingeJoint>()[1].anchor = new Vector3(0, -0.9f, 0);
                        JointsList[1].connectedBody = PeakBar.GetComponentsInChildren<Rigidbody>()[1];
                        JointsList[1].anchor = new Vector3(0, 0.9f * scale, 0);
                    }
                    else
                    {
                        JointsList[1].connectedBody = RopeSegments[i * y_long + j - 1].GetComponent<Rigidbody>();
                    }
                    JointsList[2].connectedBody = RopeSegments[y_long * (x_long + 1) + j * x_long + i].GetComponent<Rigidbody>();
                    Destroy(JointsList[3]);
                    if (j == y_long - 1)
                    {
                        GameObject PeakBar = Instantiate(Barrier, new Vector3(i * 2 * scale, (2 * y_long + 1.5f) * scale, 0), new Quaternion(0.5f, 0.5f, 0.5f, 0.5f));
                        PeakBar.GetComponent<Transform>().parent = Parent.transform;
                        PeakBar.GetComponent<Transform>().localScale = new Vector3(scale, scale, scale);
                        PeakBar.GetComponentsInChildren<HingeJoint>()[1].connectedBody = seg.GetComponent<Rigidbody>();
                        PeakBar.GetComponentsInChildren<HingeJoint>()[0].anchor = new Vector3(-0.5f, 0, 0);
                        PeakBar.GetComponentsInChildren<HingeJoint>()[1].anchor = new Vector3(0, -0.9f, 0);
                        JointsList[4].connectedBody = PeakBar.GetComponentsInChildren<Rigidbody>()[1];
                        JointsList[4].anchor = new Vector3(0, -0.9f * scale, 0);
                    }
                    else
                    {
                        JointsList[4].connectedBody = RopeSegments[i * y_long + j + 1].GetComponent<Rigidbody>();
                    }
                    JointsList[5].connectedBody = RopeSegments[y_long * (x_long + 1) + (j + 1) * x_long + i].GetComponent<Rigidbody>();
                }
                else if (i < x_long)
                {
                    JointsList[0].connectedBody = RopeSegments[y_long * (x_long + 1) + j * x_long + i - 1].GetComponent<Rigidbody>();
                    if (j == 0)
                    {
                        // Bottom end of an interior column: no barrier here, so joint 1 is
                        // removed.
                        Destroy(JointsList[1]);
                    }
                    else
                    {
                        JointsList[1].connectedBody = RopeSegments[i * y_long + j - 1].GetComponent<Rigidbody>();
                    }
                    JointsList[2].connectedBody = RopeSegments[y_long * (x_long + 1) + j * x_long + i].GetComponent<Rigidbody>();
                    JointsList[3].connectedBody = RopeSegments[y_long * (x_long + 1) + (j + 1) * x_long + i - 1].GetComponent<Rigidbody>();
                    if (j == y_long - 1)
                    {
                        // The top end likewise loses joint 4.
                        Destroy(JointsList[4]);
                    }
                    else
                    {
                        JointsList[4].connectedBody = RopeSegments[i * y_long + j + 1].GetComponent<Rigidbody>();
                    }
                    JointsList[5].connectedBody = RopeSegments[y_long * (x_long + 1) + (j + 1) * x_long + i].GetComponent<Rigidbody>();
                }
                else if (i == x_long)
                {
                    JointsList[0].connectedBody = RopeSegments[y_long * (x_long + 1) + j * x_long + i - 1].GetComponent<Rigidbody>();
                    if (j == 0)
                    {
                        // The rightmost column is treated like an interior one at its ends: both
                        // end joints go.
                        Destroy(JointsList[1]);
                    }
                    else
                    {
                        JointsList[1].connectedBody = RopeSegments[i * y_long + j - 1].GetComponent<Rigidbody>();
                    }
                    Destroy(JointsList[2]);
                    JointsList[3].connectedBody = RopeSegments[y_long * (x_long + 1) + (j + 1) * x_long + i - 1].GetComponent<Rigidbody>();
                    if (j == y_long - 1)
                    {
                        Destroy(JointsList[4]);
                    }
                    else
                    {
                        JointsList[4].connectedBody = RopeSegments[i * y_long + j + 1].GetComponent<Rigidbody>();
                    }
                    Destroy(JointsList[5]);
                }
            }
        }
        //For the horizontal ones
        for (int i = 0; i <= y_long; i++)//up
        {
            // Horizontal pass with no barriers: the first and last segment of each row drop their
            // outer end joint.
            for (int j = 0; j < x_long; j++)//times
            {
                GameObject seg = RopeSegments[y_long * (x_long + 1) + i * x_long + j];
                HingeJoint[] JointsList = seg.GetComponents<HingeJoint>();
                if (j == 0)
                {
                    // First segment of a row: it has no left neighbour and no barrier, so joint 1
                    // is removed.
                    Destroy(JointsList[1]);
                }
                else if (j > 0)
                {
                    JointsList[1].connectedBody = RopeSegments[y_long * (x_long + 1) + i * x_long + j - 1].GetComponent<Rigidbody>();
                }
                if (j == x_long - 1)
                {
                    // The last segment of a row loses joint 4 for the same reason.
                    Destroy(JointsList[4]);
                }
                else if (j < x_long - 1)
                {
                    JointsList[4].connectedBody = RopeSegments[y_long * (x_long + 1) + i * x_long + j + 1].GetComponent<Rigidbody>();
                }
                // Crossing joints follow the same row rules as TotalNet.
                if (i == 0)
                {
                    Destroy(JointsList[0]);
                    JointsList[2].connectedBody = RopeSegments[j * y_long + i].GetComponent<Rigidbody>();
                    Destroy(JointsList[3]);
                    JointsList[5].connectedBody = RopeSegments[(j + 1) * y_long + i].GetComponent<Rigidbody>();
                }
                else if (i < y_long)
                {
                    JointsList[0].connectedBody = RopeSegments[j * y_long + i - 1].GetComponent<Rigidbody>();
                    JointsList[2].connectedBody = RopeSegments[j * y_long + i].GetComponent<Rigidbody>();
                    JointsList[3].connectedBody = RopeSegments[(j + 1) * y_long + i - 1].GetComponent<Rigidbody>();
                    JointsList[5].connectedBody = RopeSegments[(j + 1) * y_long + i].GetComponent<Rigidbody>();
                }
                else if (i == y_long)
                {
                    JointsList[0].connectedBody = RopeSegments[j * y_long + i - 1].GetComponent<Rigidbody>();
                    Destroy(JointsList[2]);
                    JointsList[3].connectedBody = RopeSegments[(j + 1) * y_long + i - 1].GetComponent<Rigidbody>();
                    Destroy(JointsList[5]);
                }
            }
        }
    }

    /// <summary>
    /// Connects the four edges
    /// </summary>
    void FourEdgesConnected()
    {
        //For the vertical threads
        for (int i = 0; i <= x_long; i++)//times
        {
            // Same as TwoEdgesConnected, except that the rightmost column (i = x_long) also gets a
            // barrier at each end. Four barriers are spawned, under and over the first and last
            // vertical threads, while interior columns and all horizontal rows keep free ends.
            for (int j = 0; j < y_long; j++)//down
            {
                GameObject seg = RopeSegments[i * y_long + j];
                HingeJoint[] JointsList = seg.GetComponents<HingeJoint>();
                if (i == 0)
                {
                    Destroy(JointsList[0]);//a simple node to aid to backwards
                    if (j == 0)
                    {
                        GameObject PeakBar = Instantiate(Barrier, new Vector3(i * 2 * scale, -3.5f * scale, 0), new Quaternion(-0.5f, 0.5f, -0.5f, 0.5f));
                        PeakBar.GetComponent<Transform>().parent = Parent.transform;
                        PeakBar.GetComponent<Transform>().localScale = new Vector3(scale, scale, scale);
                        PeakBar.GetComponentsInChildren<HingeJoint>()[1].connectedBody = seg.GetComponent<Rigidbody>();
                        PeakBar.GetComponentsInChildren<HingeJoint>()[0].anchor = new Vector3(-0.5f, 0, 0);
                        PeakBar.GetComponentsInChildren<HingeJoint>()[1].anchor = new Vector3(0, -0.9f, 0);
                        JointsList[1].connectedBody = PeakBar.GetComponentsInChildren<Rigidbody>()[1];
                        JointsList[1].anchor = new Vector3(0, 0.9f * scale, 0);
                    }
                    else
                    {
                        JointsList[1].connectedBody = RopeSegments[i * y_long + j - 1].GetComponent<Rigidbody>();
                    }
                    JointsList[2].connectedBody = RopeSegments[y_long * (x_long + 1) + j * x_long + i].GetComponent<Rigidbody>();
                    Destroy(JointsList[3]);
                    if (j == y_long - 1)
                    {
                        GameObject PeakBar = Instantiate(Barrier, new Vector3(i * 2 * scale, (2 * y_long + 1.5f) * scale, 0), new Quaternion(0.5f, 0.5f, 0.5f, 0.5f));
                        PeakBar.GetComponent<Transform>().parent = Parent.transform;
                        PeakBar.GetComponent<Transform>().localScale = new Vector3(scale, scale, scale);
                        PeakBar.GetComponentsInChildren<HingeJoint>()[1].connectedBody = seg.GetComponent<Rigidbody>();
                        PeakBar.GetComponentsInChildren<HingeJoint>()[0].anchor = new Vector3(-0.5f, 0, 0);
                        PeakBar.GetComponentsInChildren<HingeJoint>()[1].anchor = new Vector3(0, -0.9f, 0);
                        JointsList[4].connectedBody = PeakBar.GetComponentsInChildren<Rigidbody>()[1];
                        JointsList[4].anchor = new Vector3(0, -0.9f * scale, 0);
                    }
                    else
                    {
                        JointsList[4].connectedBody = RopeSegments[i * y_long + j + 1].GetComponent<Rigidbody>();
                    }
                    JointsList[5].connectedBody = RopeSegments[y_long * (x_long + 1) + (j + 1) * x_long + i].GetComponent<Rigidbody>();
                }
                else if (i < x_long)
                {
                    JointsList[0].connectedBody = RopeSegments[y_long * (x_long + 1) + j * x_long + i - 1].GetComponent<Rigidbody>();
                    if (j == 0)
                    {
                        // Interior column ends get no barrier.
                        Destroy(JointsList[1]);
                    }
                    else
                    {
                        JointsList[1].connectedBody = RopeSegments[i * y_long + j - 1].GetComponent<Rigidbody>();
                    }
                    JointsList[2].connectedBody = RopeSegments[y_long * (x_long + 1) + j * x_long + i].GetComponent<Rigidbody>();
                    JointsList[3].connectedBody = RopeSegments[y_long * (x_long + 1) + (j + 1) * x_long + i - 1].GetComponent<Rigidbody>();
                    if (j == y_long - 1)
                    {
                        Destroy(JointsList[4]);
                    }
                    else
                    {
                        JointsList[4].connectedBody = RopeSegments[i * y_long + j + 1].GetComponent<Rigidbody>();
                    }
                    JointsList[5].connectedBody = RopeSegments[y_long * (x_long + 1) + (j + 1) * x_long + i].GetComponent<Rigidbody>();
                }
                else if (i == x_long)
                {
                    JointsList[0].connectedBody = RopeSegments[y_long * (x_long + 1) + j * x_long + i - 1].GetComponent<Rigidbody>();
                    if (j == 0)
                    {
                        // Bottom barrier of the rightmost column at x = 2·x_long·scale, at the
                        // same height as the one at x = 0.
                        GameObject PeakBar = Instantiate(Barrier, new Vector3(i * 2 * scale, -3.5f * scale, 0), new Quaternion(-0.5f, 0.5f, -0.5f, 0.5f));
                        PeakBar.GetComponent<Transform>().parent = Parent.transform;
                        PeakBar.GetComponent<Transform>().localScale = new Vector3(scale, scale, scale);
                        PeakBar.GetComponentsInChildren<HingeJoint>()[1].connectedBody = seg.GetComponent<Rigidbody>();
                        PeakBar.GetComponentsInChildren<HingeJoint>()[0].anchor = new Vector3(-0.5f, 0, 0);
                        PeakBar.GetComponentsInChildren<HingeJoint>()[1].anchor = new Vector3(0, -0.9f, 0);
                        JointsList[1].connectedBody = PeakBar.GetComponentsInChildren<Rigidbody>()[1];
                        JointsList[1].anchor = new Vector3(0, 0.9f * scale, 0);
                    }
                    else
                    {
                        JointsList[1].connectedBody = RopeSegments[i * y_long + j - 1].GetComponent<Rigidbody>();
                    }
                    Destroy(JointsList[2]);
                    JointsList[3].connectedBody = RopeSegments[y_long * (x_long + 1) + (j + 1) * x_long + i - 1].GetComponent<Rigidbody>();
                    if (j == y_long - 1)
                    {
                        // Top barrier of the rightmost column, at (2·y_long + 1.5)·scale.
                        GameObject PeakBar = Instantiate(Barrier, new Vector3(i * 2 * scale, (2 * y_long + 1.5f) * scale, 0), new Quaternion(0.5f, 0.5f, 0.5f, 0.5f));
                        PeakBar.GetComponent<Transform>().parent = Parent.transform;
                        PeakBar.GetComponent<Transform>().localScale = new Vector3(scale, scale, scale);
                        PeakBar.GetComponentsInChildren<HingeJoint>()[1].connectedBody = seg.GetComponent<Rigidbody>();
                        PeakBar.GetComponentsInChildren<HingeJoint>()[0].anchor = new Vector3(-0.5f, 0, 0);
                        PeakBar.GetComponentsInChildren<HingeJoint>()[1].anchor = new Vector3(0, -0.9f, 0);
                        JointsList[4].connectedBody = PeakBar.GetComponentsInChildren<Rigidbody>()[1];
                        JointsList[4].anchor = new Vector3(0, -0.9f * scale, 0);
                    }
                    else
                    {
                        JointsList[4].connectedBody = RopeSegments[i * y_long + j + 1].GetComponent<Rigidbody>();
                    }
                    Destroy(JointsList[5]);
                }
            }
        }
        //For the horizontal ones
        for (int i = 0; i <= y_long; i++)//up
        {
            for (int j = 0; j < x_long; j++)//times
            {
                GameObject seg = RopeSegments[y_long * (x_long + 1) + i * x_long + j];
                HingeJoint[] JointsList = seg.GetComponents<HingeJoint>();
                if (j == 0)
                {
                    // Horizontal rows have free ends in this mode.
                    Destroy(JointsList[1]);
                }
                else if (j > 0)
                {
                    JointsList[1].connectedBody = RopeSegments[y_long * (x_long + 1) + i * x_long + j - 1].GetComponent<Rigidbody>();
                }
                if (j == x_long - 1)
                {
                    Destroy(JointsList[4]);
                }
                else if (j < x_long - 1)
                {
                    JointsList[4].connectedBody = RopeSegments[y_long * (x_long + 1) + i * x_long + j + 1].GetComponent<Rigidbody>();
                }
                if (i == 0)
                {
                    Destroy(JointsList[0]);
                    JointsList[2].connectedBody = RopeSegments[j * y_long + i].GetComponent<Rigidbody>();
                    Destroy(JointsList[3]);
                    JointsList[5].connectedBody = RopeSegments[(j + 1) * y_long + i].GetComponent<Rigidbody>();
                }
                else if (i < y_long)
                {
                    JointsList[0].connectedBody = RopeSegments[j * y_long + i - 1].GetComponent<Rigidbody>();
                    JointsList[2].connectedBody = RopeSegments[j * y_long + i].GetComponent<Rigidbody>();
                    JointsList[3].connectedBody = RopeSegments[(j + 1) * y_long + i - 1].GetComponent<Rigidbody>();
                    JointsList[5].connectedBody = RopeSegments[(j + 1) * y_long + i].GetComponent<Rigidbody>();
                }
                else if (i == y_long)
                {
                    JointsList[0].connectedBody = RopeSegments[j * y_long + i - 1].GetComponent<Rigidbody>();
                    Destroy(JointsList[2]);
                    JointsList[3].connectedBody = RopeSegments[(j + 1) * y_long + i - 1].GetComponent<Rigidbody>();
                    Destroy(JointsList[5]);
                }
            }
        }
    }

    /// <summary>
    /// Connects the net by the points
    /// </summary>
    void FourCornersConnected()
    {
        //For the vertical threads
        for (int i = 0; i <= x_long; i++)//times
        {
            // Same topology as FourEdgesConnected, but the four end links go to the existing
            // Corners objects instead of spawned barriers. Those objects are neither moved, scaled
            // nor reparented here; only their joints' connected body and anchors change.
            for (int j = 0; j < y_long; j++)//down
            {
                GameObject seg = RopeSegments[i * y_long + j];
                HingeJoint[] JointsList = seg.GetComponents<HingeJoint>();
                if (i == 0)
                {
                    Destroy(JointsList[0]);//a simple node to aid to backwards
                    if (j == 0)
                    {
                        // Corners[0] takes the bottom of the leftmost column, segment index 0.
                        Corners[0].GetComponentsInChildren<HingeJoint>()[1].connectedBody = seg.GetComponent<Rigidbody>();
                        Corners[0].GetComponentsInChildren<HingeJoint>()[0].anchor = new Vector3(-0.5f, 0, 0);
                        Corners[0].GetComponentsInChildren<HingeJoint>()[1].anchor = new Vector3(0, -0.9f, 0);
                        JointsList[1].connectedBody = Corners[0].GetComponentsInChildren<Rigidbody>()[1];
                        // Uses the same anchor a spawned barrier would get.
                        JointsList[1].anchor = new Vector3(0, 0.9f * scale, 0);
                    }
                    else
                    {
                        JointsList[1].connectedBody = RopeSegments[i * y_long + j - 1].GetComponent<Rigidbody>();
                    }
                    JointsList[2].connectedBody = RopeSegments[y_long * (x_long + 1) + j * x_long + i].GetComponent<Rigidbody>();
                    Destroy(JointsList[3]);
                    if (j == y_long - 1)
                    {
                        // Corners[1] takes the top of the leftmost column, index y_long − 1.
                        Corners[1].GetComponentsInChildren<HingeJoint>()[1].connectedBody = seg.GetComponent<Rigidbody>();
                        Corners[1].GetComponentsInChildren<HingeJoint>()[0].anchor = new Vector3(-0.5f, 0, 0);
                        Corners[1].GetComponentsInChildren<HingeJoint>()[1].anchor = new Vector3(0, -0.9f, 0);
                        JointsList[4].connectedBody = Corners[1].GetComponentsInChildren<Rigidbody>()[1];
                        JointsList[4].anchor = new Vector3(0, -0.9f * scale, 0);
                    }
                    else
                    {
                        JointsList[4].connectedBody = RopeSegments[i * y_long + j + 1].GetComponent<Rigidbody>();
                    }
                    JointsList[5].connectedBody = RopeSegments[y_long * (x_long + 1) + (j + 1) * x_long + i].GetComponent<Rigidbody>();
                }
                else if (i < x_long)
                {
                    JointsList[0].connectedBody = RopeSegments[y_long * (x_long + 1) + j * x_long + i - 1].GetComponent<Rigidbody>();
                    if (j == 0)
                    {
                        // Interior column ends stay free.
                        Destroy(JointsList[1]);
                    }
                    else
                    {
                        JointsList[1].connectedBody = RopeSegments[i * y_long + j - 1].GetComponent<Rigidbody>();
                    }
                    JointsList[2].connectedBody = RopeSegments[y_long * (x_long + 1) + j * x_long + i].GetComponent<Rigidbody>();
                    JointsList[3].connectedBody = RopeSegments[y_long * (x_long + 1) + (j + 1) * x_long + i - 1].GetComponent<Rigidbody>();
                    if (j == y_long - 1)
                    {
                        Destroy(JointsList[4]);
                    }
                    else
                    {
                        JointsList[4].connectedBody = RopeSegments[i * y_long + j + 1].GetComponent<Rigidbody>();
                    }
                    JointsList[5].connectedBody = RopeSegments[y_long * (x_long + 1) + (j + 1) * x_long + i].GetComponent<Rigidbody>();
                }
                else if (i == x_long)
                {
                    JointsList[0].connectedBody = RopeSegments[y_long * (x_long + 1) + j * x_long + i - 1].GetComponent<Rigidbody>();
                    if (j == 0)
                    {
                        // Corners[2] takes the bottom of the rightmost column, index
                        // x_long·y_long.
                        Corners[2].GetComponentsInChildren<HingeJoint>()[1].connectedBody = seg.GetComponent<Rigidbody>();
                        Corners[2].GetComponentsInChildren<HingeJoint>()[0].anchor = new Vector3(-0.5f, 0, 0);
                        Corners[2].GetComponentsInChildren<HingeJoint>()[1].anchor = new Vector3(0, -0.9f, 0);
                        JointsList[1].connectedBody = Corners[2].GetComponentsInChildren<Rigidbody>()[1];
                        JointsList[1].anchor = new Vector3(0, 0.9f * scale, 0);
                    }
                    else
                    {
                        JointsList[1].connectedBody = RopeSegments[i * y_long + j - 1].GetComponent<Rigidbody>();
                    }
                    Destroy(JointsList[2]);
                    JointsList[3].connectedBody = RopeSegments[y_long * (x_long + 1) + (j + 1) * x_long + i - 1].GetComponent<Rigidbody>();
                    if (j == y_long - 1)
                    {
                        // Corners[3] takes the top of the rightmost column, the last vertical
                        // segment at index (x_long + 1)·y_long − 1.
                        Corners[3].GetComponentsInChildren<HingeJoint>()[1].connectedBody = seg.GetComponent<Rigidbody>();
                        Corners[3].GetComponentsInChildren<HingeJoint>()[0].anchor = new Vector3(-0.5f, 0, 0);
                        Corners[3].GetComponentsInChildren<HingeJoint>()[1].anchor = new Vector3(0, -0.9f, 0);
                        JointsList[4].connectedBody = Corners[3].GetComponentsInChildren<Rigidbody>()[1];
                        JointsList[4].anchor = new Vector3(0, -0.9f * scale, 0);
                    }
                    else
                    {
                        JointsList[4].connectedBody = RopeSegments[i * y_long + j + 1].GetComponent<Rigidbody>();
                    }
                    Destroy(JointsList[5]);
                }
            }
        }
        //For the horizontal ones
        for (int i = 0; i <= y_long; i++)//up
        {
            for (int j = 0; j < x_long; j++)//times
            {
                GameObject seg = RopeSegments[y_long * (x_long + 1) + i * x_long + j];
                HingeJoint[] JointsList = seg.GetComponents<HingeJoint>();
                // Horizontal rows keep free ends here as well.
                if (j == 0)
                {
                    Destroy(JointsList[1]);
                }
                else if (j > 0)
                {
                    JointsList[1].connectedBody = RopeSegments[y_long * (x_long + 1) + i * x_long + j - 1].GetComponent<Rigidbody>();
                }
                if (j == x_long - 1)
                {
                    Destroy(JointsList[4]);
                }
                else if (j < x_long - 1)
                {
                    JointsList[4].connectedBody = RopeSegments[y_long * (x_long + 1) + i * x_long + j + 1].GetComponent<Rigidbody>();
                }
                // Crossing joints work as in TotalNet: joints 0 and 3 are dropped on the bottom
                // row, and 2 and 5 on the top row.
                if (i == 0)
                {
                    Destroy(JointsList[0]);
                    JointsList[2].connectedBody = RopeSegments[j * y_long + i].GetComponent<Rigidbody>();
                    Destroy(JointsList[3]);
                    JointsList[5].connectedBody = RopeSegments[(j + 1) * y_long + i].GetComponent<Rigidbody>();
                }
                else if (i < y_long)
                {
                    JointsList[0].connectedBody = RopeSegments[j * y_long + i - 1].GetComponent<Rigidbody>();
                    JointsList[2].connectedBody = RopeSegments[j * y_long + i].GetComponent<Rigidbody>();
                    JointsList[3].connectedBody = RopeSegments[(j + 1) * y_long + i - 1].GetComponent<Rigidbody>();
                    JointsList[5].connectedBody = RopeSegments[(j + 1) * y_long + i].GetComponent<Rigidbody>();
                }
                else if (i == y_long)
                {
                    JointsList[0].connectedBody = RopeSegments[j * y_long + i - 1].GetComponent<Rigidbody>();
                    Destroy(JointsList[2]);
                    JointsList[3].connectedBody = RopeSegments[(j + 1) * y_long + i - 1].GetComponent<Rigidbody>();
                    Destroy(JointsList[5]);
                }
            }
        }
    }
}
