/*
 * The start: builds in code one scene holding every script of src/, as a scene file would, with
 * the values an inspector would set. It then plays the engine's part, running frames through the
 * host loop and making the calls that the player's buttons and the game's other scripts make, and
 * prints one line of what changed after each.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// Parents first, then sets the world position, so x and y are world coordinates whatever the
// parent; each new object also joins the scene list that Host.Step walks.
GameObject Make(string name, float x = 0, float y = 0, Transform parent = null)
{
    GameObject g = new GameObject(name);
    g.transform.SetParent(parent);
    g.transform.position = new Vector3(x, y, 0);
    return g;
}

// Runs whole 0.02 s frames while the summed time is below seconds: Frames(0.02f) is one frame and
// Frames(0.04f) two, and longer spans come to about seconds / 0.02 frames, with float rounding
// deciding the last one.
void Frames(float seconds)
{
    for (float t = 0; t < seconds; t += 0.02f)
        Host.Step(0.02f);
}

Sprite[] Sprites(params string[] names)
{
    return System.Array.ConvertAll(names, n => new Sprite { name = n });
}

// Created first, so in each frame's Awake, Start and Update passes it runs ahead of the other
// scripts, since the host walks objects in creation order.
Make("SocialConnect").AddComponent<SocialConnect>();

// The world map: level waypoints "0" and "1", with "_"-named ones between them.
Transform paths = Make("Paths").transform;
// The waypoints are Paths' children in creation order, at world points: "0" at the origin, "_v" at
// (4,0), "Spec_j" at (4,3), "_S" at (2,4) and "1" at (0,4).
Make("0", 0, 0, paths);
Make("_v", 4, 0, paths);
Make("Spec_j", 4, 3, paths);
Make("_S", 2, 4, paths);
Make("1", 0, 4, paths);

// The chicken nests as img_poule, corp (1), side, with aile and the wheel under side and the up
// and down renderers under corp (1); every part starts at the world origin.
GameObject poule = Make("img_poule");
Transform corp = Make("corp (1)", 0, 0, poule.transform).transform;
GameObject side = Make("side", 0, 0, corp);
Make("aile", 0, 0, side.transform);
roue_rotation roue = Make("roue", 0, 0, side.transform).AddComponent<roue_rotation>();
Make("up", 0, 0, corp).AddComponent<SpriteRenderer>();
Make("down", 0, 0, corp).AddComponent<SpriteRenderer>();

GameObject cam = Make("MainCamera", 0, 0);
touchcount touch = cam.AddComponent<touchcount>();
Move_Poule_World_map mover = cam.AddComponent<Move_Poule_World_map>();
GameObject stars = Make("Stars_effect", -5, -5);

PopupHandler popups = Make("PopupPanel").AddComponent<PopupHandler>();
Make("IAPManager").AddComponent<IAPManager>();
Restore restore = Make("Restore").AddComponent<Restore>();
ShowLeaderBoard leaderboard = Make("Leaderboard").AddComponent<ShowLeaderBoard>();
SwitchLanguage language = Make("Language").AddComponent<SwitchLanguage>();

// Filled in two steps because both music sources sit on the one music object, and the second is
// added to the first one's gameObject.
AudioSource[] music = { Make("music").AddComponent<AudioSource>(), null };
music[1] = music[0].gameObject.AddComponent<AudioSource>();
AudioSource ambient = Make("ambient").AddComponent<AudioSource>();
AudioSource realMusic = Make("realMusic").AddComponent<AudioSource>();
Mute[] buttons = new Mute[2];
Image[] images = new Image[2];
// Each key names both the button's object and the string later passed to mute and read back with
// PlayerPrefs.GetInt.
string[] keys = { "Sound", "Music" };
for (int i = 0; i < 2; i++)
{
    images[i] = Make(keys[i]).AddComponent<Image>();
    buttons[i] = images[i].gameObject.AddComponent<Mute>();
    // The sprites are named "<key> on" and "<key> off", in that order; the mute print reads which
    // one each Image holds.
    buttons[i].on_off = Sprites(keys[i] + " on", keys[i] + " off");
}

Text title = Make("Title").AddComponent<Text>();
title.fontSize = 60;
Translate translate = title.gameObject.AddComponent<Translate>();
translate.français = "ok";
translate.english = "ok";
translate.chinese = "好";
Text label = Make("Label").AddComponent<Text>();
label.fontSize = 50;
Translate2 translate2 = label.gameObject.AddComponent<Translate2>();
// These strings hold a backslash and an n as two characters, not a newline; the start print
// replaces only real newlines with spaces.
translate2.français = "Niveau\\n1";
translate2.english = "Level\\n1";
translate2.chinese = "第一关";
translate2.resize = true;
Text martache = Make("Martache").AddComponent<Text>();
martache.gameObject.AddComponent<NbMartache>();

ParticleSystem rain = Make("Rain").AddComponent<ParticleSystem>();
Pluie pluie = rain.gameObject.AddComponent<Pluie>();

// The player's detectors sit on a layer 9 child, beside the level's triggers.
GameObject player = Make("Player", 20, 0);
update_info info = player.AddComponent<update_info>();
player.AddComponent<water_info>().sous_leau = true;
GameObject detector = Make("Detector", 20, 0, player.transform);
// The detector shares the player's position, so moving the player moves its collider. Every box
// here is the default 1 by 1, which overlaps only when centres are under 1 apart: at x 20 against
// the platform at 30 the gap is 10, so nothing touches.
detector.layer = 9;
detector.AddComponent<Collider2D>();
detector.AddComponent<PlatformDetector>();
detector.AddComponent<pieceDetector>();
detector.AddComponent<secret_gestion>();
GameObject platform = Make("Platform", 30, 0);
platform.layer = 12;
platform.AddComponent<Collider2D>();
GameObject torch = Make("Torch", 40, 0);
torch.AddComponent<Collider2D>();
torch.AddComponent<Torch_Trigger>();
GameObject light = Make("Point light", 40, 0, torch.transform);
GameObject coin = Make("piece pile(Clone)", 50, 0);
coin.AddComponent<Collider2D>();
GameObject block = Make("Block", 60, 0);
// Tagged secret, so the FindGameObjectsWithTag call in secret_block.masse_desac finds it too.
block.tag = "secret";
block.AddComponent<Collider2D>();
block.AddComponent<secret_block>();

ParticleSystem sparks = Make("Sparks").AddComponent<ParticleSystem>();
sparks.gameObject.AddComponent<activateParticle>().type = true;
particule_scale dust = Make("Dust").AddComponent<particule_scale>();
dust.is_object = new GameObject[] { sparks.gameObject };
SkinnedMeshRenderer skin = Make("Skin").AddComponent<SkinnedMeshRenderer>();
sorting_layer sorting = skin.gameObject.AddComponent<sorting_layer>();
sorting.sortingLayerName = "Foreground";
sorting.sortingOrder = 3;
SpriteRenderer flag = Make("Flag").AddComponent<SpriteRenderer>();
sprite_animation animation = flag.gameObject.AddComponent<sprite_animation>();
animation.sprites = Sprites("flag 0", "flag 1", "flag 2");
animation.timers = 0.5f;

// One frame runs Awake and OnEnable on every script, then every Start, then every Update, before
// the start line prints.
Frames(0.02f);
System.Console.WriteLine("start: language " + PlayerPrefs.GetString("language") + ", title \"" + title.text + "\" size " + title.fontSize + ", label \"" + label.text.Replace("\n", " ") + "\", mustaches " + martache.text + ", rain rate " + rain.emission.rateOverTime.constantMax + ", sparks emitting " + sparks.emission.enabled + ", skin " + skin.sortingLayerName + "/" + skin.sortingOrder);

// Both moves start before any frame runs; the print after 1.5 s shows them under way and the one
// after 8 s more shows where they ended.
mover.move(poule.transform, 1);
mover.move(cam.transform, 1);
Frames(1.5f);
System.Console.WriteLine("trip: chicken at " + poule.transform.position + " scale " + poule.transform.localScale + ", wheel turning " + roue.move + ", camera touch enabled " + touch.enabled + " waiting " + touch.is_waiting + ", stars at " + stars.transform.position + " shown " + stars.activeInHierarchy);
Frames(8);
System.Console.WriteLine("arrived: chicken at " + poule.transform.position + " scale " + poule.transform.localScale + ", wheel turned " + roue.transform.eulerAngles.z.ToString("0.00") + " and turning " + roue.move + ", camera at " + cam.transform.position + " touch enabled " + touch.enabled + " waiting " + touch.is_waiting);

// The frame that follows runs every Update once before the print reads PlayerPrefs and the
// sources' mute flags.
buttons[0].mute("Sound");
buttons[1].mute("Music");
Frames(0.02f);
System.Console.WriteLine("mute: Sound " + PlayerPrefs.GetInt("Sound") + " music muted " + music[0].mute + "/" + music[1].mute + " ambient " + ambient.mute + ", Music " + PlayerPrefs.GetInt("Music") + " realMusic muted " + realMusic.mute + ", buttons show " + images[0].sprite.name + ", " + images[1].sprite.name);

language.switch_language("chinese");
Frames(0.04f);
System.Console.WriteLine("language: label \"" + label.text + "\" size " + label.fontSize + ", title unchanged \"" + title.text + "\"");

List<PopupHandler.PopupElem> classic = new List<PopupHandler.PopupElem> { popups.create_text("Bienvenue", 40, new Vector3(0, 50, 0)) };
// Queued first, the classic popup is the one Peek returns below; the question popup queued after
// it carries the callback.
popups.popupCall(classic, 400, 200, 0);
List<PopupHandler.PopupElem> question = new List<PopupHandler.PopupElem> { popups.create_text("Rejouer ?", 30, new Vector3(0, 20, 0)), popups.create_image(Sprites("star")[0], new Vector3(64, 64, 0), new Vector3(0, -40, 0)) };
popups.popupCall(question, 300, 150, 1, () => System.Console.WriteLine("question: yes was run"));
Frames(0.02f);
GameObject first = popups.popupQueue.Peek();
// The popup is read by index: its child 1 is the panel, and the panel's child 0 holds
// PopupQuestionBehaviour while its child 1 is the first element.
RectTransform panel = first.transform.GetChild(1).GetComponent<RectTransform>();
System.Console.WriteLine("popups: " + popups.popupQueue.Count + " queued, " + first.name + " shown " + first.activeInHierarchy + " panel " + panel.sizeDelta.x + "x" + panel.sizeDelta.y + " holding \"" + panel.GetChild(1).GetComponent<Text>().text + "\" at " + panel.GetChild(1).GetComponent<RectTransform>().anchoredPosition.y);
panel.GetChild(0).GetComponent<PopupQuestionBehaviour>().ClosePop();
GameObject second = popups.popupQueue.Peek();
// Subtracting 1 leaves out the panel's child 0, so the question's text and star image count as 2.
System.Console.WriteLine("popups: classic closed, " + second.name + " shown " + second.activeInHierarchy + " with " + (second.transform.GetChild(1).childCount - 1) + " elements");
// Call on the question's button runs the yes callback, which prints its own line before the queue
// count.
second.transform.GetChild(1).GetChild(0).GetComponent<PopupQuestionBehaviour>().Call();
System.Console.WriteLine("popups: " + popups.popupQueue.Count + " queued");

restore.Call();
Frames(0.02f);
System.Console.WriteLine("restore: goldMartache " + PlayerPrefs.HasKey("goldMartache") + ", mustaches " + martache.text);
leaderboard.Leaderboard();

// StartCoroutine runs Stop_Rain at once up to its first yield; the second of frames that follows
// moves it on before the rate is read.
pluie.StartCoroutine(pluie.Stop_Rain());
Frames(1);
System.Console.WriteLine("rain fading: rate " + rain.emission.rateOverTime.constantMax);
pluie.break_stop_rain();
Frames(0.1f);
System.Console.WriteLine("rain back: rate " + rain.emission.rateOverTime.constantMax);

dust.recals(-1);
System.Console.WriteLine("recals: sparks scale " + sparks.transform.localScale);

// Moving the player carries its detector, so the next frame sends OnTriggerEnter2D to the scripts
// on both the detector and the platform.
player.transform.position = new Vector3(30, 0, 0);
Frames(0.02f);
System.Console.WriteLine("platform: inplat " + info.inplat);
player.transform.position = new Vector3(40, 0, 0);
// In the first of these two frames the platform pair gets OnTriggerExit2D and the torch pair
// OnTriggerEnter2D; the second sends OnTriggerStay2D to the torch pair.
Frames(0.04f);
System.Console.WriteLine("torch: inplat " + info.inplat + ", light " + light.activeInHierarchy);
player.transform.position = new Vector3(50, 0, 0);
Frames(0.02f);
System.Console.WriteLine("coin: light " + light.activeInHierarchy + ", coin layer " + coin.layer);
player.transform.position = new Vector3(60, 0, 0);
Frames(0.04f);
System.Console.WriteLine("secret: block shown " + block.activeInHierarchy);
System.Console.WriteLine("flag: " + flag.sprite.name);
