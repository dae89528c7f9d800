// Does Unity's part for the three scripts: builds a plain scene, sets the scripts' inspector fields from the
// command line (name=value, and Corners=N for the number of corner objects), calls Start, then runs one frame
// per line of standard input, the line naming the keys pressed in that frame, and prints what came of it.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds the objects the three scripts expect, then drives them from outside. Build first makes
/// the templates (a stand, a rope segment with six hinge joints, a barrier) and then empties the
/// scene, so only objects made afterwards appear in the printed listing. It then makes the live
/// objects, wires them into the scripts' fields and applies the command-line values. Start and
/// Frame reach each script's non-public Start or Update by reflection, in the order Scripts gives.
/// Main lists the camera and every scene object with its hinge joints after Start, then the camera
/// after each frame.
/// </summary>
public class Example
{
    public CharacterCameraMovement cameraMovement;
    public GameControlScript gameControl;
    public NetCreateScript net;

    public static Example Build(params string[] args)
    {
        // Empties whatever an earlier Build left, so scene indices begin at this call's objects.
        GameObject.scene.Clear();
        GameObject stand = new GameObject("Stand");
        stand.transform.position = new Vector3(0, 2, 0);
        // A unit quaternion (0.6² + 0.8² = 1) turning about Y by 2·acos(0.8), about 73.7 degrees.
        stand.transform.rotation = new Quaternion(0, 0.6f, 0, 0.8f);
        GameObject ropeSegment = new GameObject("RopeSegment");
        ropeSegment.tag = "MiddleThread";
        ropeSegment.AddComponent<Rigidbody>();
        for (int i = 0; i < 6; i++)
        {
            // Joints 0 to 2 are anchored at y = -0.9 and joints 3 to 5 at +0.9.
            ropeSegment.AddComponent<HingeJoint>().anchor = new Vector3(0, i < 3 ? -0.9f : 0.9f, 0);
        }
        GameObject barrier = Body("Barrier");
        barrier.tag = "Barrier";
        // The templates above are prefabs: assets, not objects of the scene.
        GameObject.scene.Clear();

        Example example = new Example();
        GameObject character = new GameObject("Character");
        GameObject gameCamera = new GameObject("Camera");
        gameCamera.transform.parent = character.transform;
        example.cameraMovement = character.AddComponent<CharacterCameraMovement>();
        example.cameraMovement.gameCamera = gameCamera;
        example.cameraMovement.myCamera = gameCamera.AddComponent<Camera>();
        example.gameControl = new GameObject("GameControl").AddComponent<GameControlScript>();
        example.gameControl.stand = stand;
        NetCreateScript net = example.net = new GameObject("NetCreate").AddComponent<NetCreateScript>();
        net.RopeSegment = ropeSegment;
        net.Barrier = barrier;
        net.Parent = new GameObject("Parent");
        net.x_long = 2;
        net.y_long = 2;
        net.scale = 1;
        net.elastic = 10;
        // Stays 4 unless an argument "Corners=N" appears; the corners are built only after every
        // argument is read.
        int corners = 4;
        foreach (string[] pair in args.Select(arg => arg.Split('=')))
        {
            if (pair[0] == "Corners")
            {
                corners = int.Parse(pair[1]);
                continue;
            }
            foreach (MonoBehaviour script in example.Scripts())
            {
                // GetField finds only public fields, matched by exact, case-sensitive name; a
                // script without the field is skipped, so "elastic=20" sets it on every script
                // that has it.
                FieldInfo field = script.GetType().GetField(pair[0]);
                // The invariant culture makes "0.5" parse with a dot whatever the machine's
                // locale.
                field?.SetValue(script, Convert.ChangeType(pair[1], field.FieldType, CultureInfo.InvariantCulture));
            }
        }
        net.Corners = Enumerable.Range(0, corners).Select(i => Body("Corner" + i)).ToArray();
        return example;
    }

    // A body and one child body, each with a Rigidbody and a HingeJoint.
    static GameObject Body(string name)
    {
        GameObject body = new GameObject(name);
        GameObject hook = new GameObject(name + "Hook");
        hook.transform.parent = body.transform;
        foreach (GameObject part in new[] { body, hook })
        {
            part.AddComponent<Rigidbody>();
            part.AddComponent<HingeJoint>();
        }
        return body;
    }

    /// <summary>
    /// This fixed order is also the order in which fields are set and Start and Update run.
    /// </summary>
    MonoBehaviour[] Scripts()
    {
        return new MonoBehaviour[] { cameraMovement, gameControl, net };
    }

    void Call(string method)
    {
        foreach (MonoBehaviour script in Scripts())
        {
            // Only non-public instance methods are found, so a public Start or Update is not
            // called, and a script lacking the method is passed over.
            script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(script, null);
        }
    }

    public void Start()
    {
        Call("Start");
    }

    public void Frame(string keys)
    {
        // "X  X" gives ["X", "X"] and an empty line gives no keys; GetKeyDown compares these names
        // with KeyCode names, case-sensitively.
        Input.keysDown = keys.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        Call("Update");
    }

    static string Name(GameObject obj)
    {
        // An object outside the scene list, such as a cleared template, shows as [-1].
        return obj == null ? "none" : "[" + GameObject.scene.IndexOf(obj) + "] " + obj.name;
    }

    void PrintCamera(string when)
    {
        // Prints localPosition, the value the camera script sets, not the world position.
        Console.WriteLine(when + ": camera at " + cameraMovement.gameCamera.transform.localPosition + ", field of view " + cameraMovement.myCamera.fieldOfView);
    }

    static void Main(string[] args)
    {
        Example example = Build(args);
        example.Start();
        example.PrintCamera("Start");
        foreach (GameObject obj in GameObject.scene)
        {
            Transform transform = obj.transform;
            Console.WriteLine(Name(obj) + ": position " + transform.position + ", scale " + transform.localScale + ", rotation " + transform.rotation + ", parent " + Name(transform.parent?.gameObject));
            foreach (HingeJoint joint in obj.GetComponents<HingeJoint>())
            {
                Console.WriteLine("    hinge joint to " + Name(joint.connectedBody?.gameObject) + ", anchor " + joint.anchor + ", spring " + joint.spring.spring + (joint.useSpring ? " in use" : " not in use"));
            }
        }
        string keys;
        // Reading stops at end of input; frames are counted from 1.
        for (int frame = 1; (keys = Console.ReadLine()) != null; frame++)
        {
            example.Frame(keys);
            example.PrintCamera("Frame " + frame + " (keys: " + keys + ")");
        }
    }
}
