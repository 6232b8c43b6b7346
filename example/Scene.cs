/*
 * Builds the whole game scene in code. It clears the engine's object list, creates the five
 * canvases and every game object, and wires the scripts together by filling their fields: public
 * fields directly, private ones by reflection through Set. Child places each UI object under a
 * parent, so hiding the parent also hides the child from GameObject.Find and from frames.
 * AddComponent runs a script's Awake at once, before the fields set after it are filled; Start
 * waits for the first frame after construction. The store's face objects start inactive, so Faces
 * is the way to reach them.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The game's scene, built in code as the engine's scene file would build it. Inspector fields are set
/// through reflection, as the engine's serializer sets them; sprites are blank placeholders.
/// </summary>
public class Scene
{
    /// <summary>The faces of the store, inactive until unlocked, so Find does not reach them.</summary>
    public readonly GameObject[] Faces;
    /// <summary>The bonus blocks' colours, for the numbers 1 to 5.</summary>
    public static readonly Color[] BonusColours = { new Color(0, 0, 1), new Color(0, 1, 0), new Color(1, 1, 0),
        new Color(1, 0.5f, 0), new Color(1, 0, 0) };

    public Scene()
    {
        // Clearing first lets Launch be called again: the new scene replaces the old one, while
        // PlayerPrefs keeps its saved settings.
        Engine.NewScene();
        // Twelve placeholder sprites named face1 to face12, shared by Head and CurrentFace; index
        // i-1 holds face i.
        var faceSprites = Enumerable.Range(1, 12).Select(i => new Sprite { name = "face" + i }).ToArray();

        // This order fixes the indexes used below: 0 play, 1 pause, 2 game over, 3 home, 4 store.
        var canvases = new[] { "PlayCanvas", "PauseCanvas", "GameOverCanvas", "HomeCanvas", "StoreCanvas" }
            .Select(name => new GameObject(name).AddComponent<Canvas>()).ToArray();
        var manger = new GameObject("GameManger").AddComponent<Manger>();
        Set(manger, "_canveses", canvases);
        manger.Readtimer = Child<Text>("ResumeTimer", canvases[1]);
        manger.Shiled_text = Child<Text>("ShieldText", canvases[0]);
        Set(manger, "_Button", new[] { Child<Image>("AdsButton1", canvases[3]).gameObject,
            Child<Image>("AdsButton2", canvases[3]).gameObject });
        manger.Shiled_i_have = 3;
        manger.speed = 2;

        var ball = new GameObject("Ball");
        Engine.Objects.Remove(ball); // a prefab: outside the scene, copied in by Instantiate
        // The ball is not in Engine.Objects, so no frame runs its cuircal Update and Find never
        // returns it; only its Instantiate copies join the scene.
        ball.AddComponent<cuircal>();
        ball.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "ball" };
        // The collide command looks the head up by the name Head, so the name matters as well as
        // the tag.
        var head = new GameObject("Head") { tag = "Head" };
        head.transform.position = new Vector3(0, -2, 0);
        head.AddComponent<SpriteRenderer>();
        head.AddComponent<Rigidbody2D>();
        // Any Awake of Head runs here, before the lines below fill its fields.
        var headScript = head.AddComponent<Head>();
        // HeadText is a separate top-level object, not a child of the head.
        var headText = new GameObject("HeadText").AddComponent<Text>();
        headText.gameObject.AddComponent<Follow_the_Head>();
        Set(headScript, "ballperfabe", ball);
        Set(headScript, "_headText", headText);
        headScript._score_text = Child<Text>("ScoreText", canvases[0]);
        Set(headScript, "Shiled_image", Child<Image>("ShieldImage", canvases[0]));
        headScript._particalesystem = new GameObject("Particles").AddComponent<ParticleSystem>();
        Set(headScript, "face", faceSprites);

        var admanger = new GameObject("Admanger").AddComponent<Admanger>();
        Set(admanger, "android_Banner", "inspector-banner");
        Set(admanger, "android_fulladd", "inspector-full");
        Set(admanger, "video_android", "inspector-video");
        Set(admanger, "VideoButton", Child<Image>("VideoButton", canvases[2]).gameObject);

        var spawn = new GameObject("Spawn");
        // Makes two bonus blocks under Spawn, each an Image with a Text child named after it, such
        // as Bonus1 and Bonus1Text.
        foreach (var name in new[] { "Bonus1", "Bonus2" })
        {
            var bonus = Child<Image>(name, spawn.transform);
            Child<Text>(name + "Text", bonus);
            Set(bonus.gameObject.AddComponent<BonesScript>(), "_bounesColor", BonusColours);
        }
        var buttons = new GameObject("Buttons").AddComponent<ButtonSciptr>();
        Set(buttons, "_head", headScript);
        Set(buttons, "_gameManger", manger);
        buttons._image = Child<Image>("HowToPlay", canvases[3]).gameObject;
        Set(buttons, "_spwam", spawn);

        var faces = new GameObject("Faces").AddComponent<FaceManger>();
        // Face1 to Face12 go under the store canvas and are deactivated at once, so
        // GameObject.Find and frames skip them until they are activated.
        Faces = Enumerable.Range(1, 12).Select(i => Child<Image>("Face" + i, canvases[4]).gameObject).ToArray();
        foreach (var face in Faces) face.SetActive(false);
        Set(faces, "facees", Faces);
        // The cost texts Face1Cost to Face12Cost stay active and keep the same order as Faces.
        Set(faces, "text_face", Enumerable.Range(1, 12)
            .Select(i => Child<Text>("Face" + i + "Cost", canvases[4]).gameObject).ToArray());

        var currentFace = Child<Image>("CurrentFace", canvases[4]).gameObject.AddComponent<CurrentFace>();
        Set(currentFace, "_face", faceSprites);
        var music = new GameObject("Music").AddComponent<MusicON_Off>();
        music.gameObject.AddComponent<AudioSource>();
        // One object carries the AudioSource, the Image showing the music state and both sprites
        // that Image switches between.
        music._image = music.gameObject.AddComponent<Image>();
        music.onimg = new Sprite { name = "music on" };
        music.offimg = new Sprite { name = "music off" };

        // Camera.main finds the camera by this tag. EventSystem's Awake sets EventSystem.current
        // as soon as the component is added.
        new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
        new GameObject("EventSystem").AddComponent<EventSystem>();
    }

    /// <summary>A new object holding a T, placed under the parent.</summary>
    static T Child<T>(string name, Component parent) where T : Component, new()
    {
        var child = new GameObject(name);
        // The parent is set before AddComponent, so the component's Awake already sees it.
        child.transform.SetParent(parent.transform);
        return child.AddComponent<T>();
    }

    /// <summary>Sets an inspector field, as the engine's serializer does.</summary>
    static void Set(object script, string field, object value)
    {
        // Only non-public instance fields are found. A public or misspelt name leaves GetField
        // null, and construction then fails with a NullReferenceException. The value must be
        // assignable to the field's type.
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, value);
    }
}
