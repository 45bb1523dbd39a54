// The scenes of the game, built as ../shared/SCENES.md lists them: only the objects that a script
// looks up, carries or is clicked through. The host's part, as the editor's scene files are.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Each name maps to the builder run when that scene loads. Main_Slot shares GUI_Slot's
    /// builder, and Load_Screen gets only a camera carrying Load_Screen, whose Start loads the
    /// scene saved under "Load Level".
    /// </summary>
    public static void Register()
    {
        Engine.Register("Main_Menu", Main_Menu);
        Engine.Register("GUI_Slot", GUI_Slot);
        Engine.Register("Main_Slot", GUI_Slot);
        Engine.Register("Bonus_Selector", Bonus_Selector);
        Engine.Register("Minigame_Menu", Minigame_Menu);
        Engine.Register("HighScore_List", HighScore_List);
        Engine.Register("Load_Screen", () => Camera().AddComponent<Load_Screen>());
        Engine.Register("Minigame-Bomb", Bomb);
        Engine.Register("Minigame-HorseRacing", HorseRacing);
        Engine.Register("Minigame-Pickem", Pickem);
        Engine.Register("Minigame-High_Low", High_Low);
        Engine.Register("Minigame-Five-Card-Pickem", Five_Card_Pickem);
        Engine.Register("Minigame-Spinner", Spinner);
        Engine.Register("Customize2", Customize2);
        Engine.Register("Customize_Background", Customize_Background);
        Engine.Register("Customize", Customize);
        Engine.Register("Icon_Store", Icon_Store);
        Engine.Register("Store", Store);
    }

    /// <summary>
    /// Bonus_Selector builds one image and Minigame_Menu one button from each name here, so a
    /// minigame listed here also needs a matching Register entry.
    /// </summary>
    public static readonly string[] Minigames = { "Minigame-Bomb", "Minigame-HorseRacing", "Minigame-Pickem",
        "Minigame-High_Low", "Minigame-Five-Card-Pickem", "Minigame-Spinner" };

    static void Main_Menu()
    {
        // Initialize_Game, HighScore and GPGS sit on the camera, where the buttons below are wired
        // to them.
        GameObject cam = Camera();
        Initialize_Game init = cam.AddComponent<Initialize_Game>();
        HighScore high = cam.AddComponent<HighScore>();
        GPGS gpgs = cam.AddComponent<GPGS>();
        GameObject hidden = Obj("Hidden");
        Obj("Visible");
        // Inner calls run first, so the path is Hidden/Reset/Confirm Reset, under Hidden.
        Button(Obj("Confirm Reset", Obj("Reset", hidden)), init, "reset_prefs");
        Button(Obj("Reset Profile"), init, "reset_profile");
        // Daily_Bonus parents its text and close button, so both paths start with Daily_Bonus/.
        GameObject bonus = Obj("Daily_Bonus");
        Text("Bonus_Text", "", bonus);
        Button(Obj("Close Bonus", bonus), init, "hide_bonus");
        // Wired by method name to HighScore; Program's type command fires onEndEdit, which reaches
        // it.
        Add<InputField>("NameField").onEndEdit.Wire(high, "change_player_name");
        Go("Minigame_Menu", "Customize", "Customize2", "Icon_Store", "Store");
        foreach (string version in new[] { "Standard", "Custom" })
        {
            // Standard and Custom each carry their own Button_Click, wired to go_to_slot on that
            // object.
            GameObject go = Obj(version);
            Button(go, go.AddComponent<Button_Click>(), "go_to_slot");
        }
        Button(Obj("Sign In"), gpgs, "sign_in");
        Button(Obj("Leaderboards"), high, "show_leaderboards");
    }

    static void GUI_Slot()
    {
        // Scripts go on the camera because code such as Spin_Slot's Start finds Create_Icons,
        // Game_Odds and GameFlow through Camera.main.
        GameObject cam = Camera();
        cam.AddComponent<Game_Odds>();
        cam.AddComponent<Pays>();
        GameFlow flow = cam.AddComponent<GameFlow>();
        // Box and Icon are built as ordinary images and handed through Engine.Prefab as GameFlow's
        // box and Create_Icons' icon.
        flow.box = Engine.Prefab(Add<Image>("Box").gameObject);
        cam.AddComponent<Create_Icons>().icon = Engine.Prefab(Add<Image>("Icon"));
        cam.AddComponent<Game_Lines>();
        cam.AddComponent<Update_Winnings>();
        cam.AddComponent<Wild_Bonus>();
        cam.AddComponent<Sounds>();
        cam.AddComponent<AudioSource>();
        Betting_GUI betting = cam.AddComponent<Betting_GUI>();
        flow.canvas = Add<Canvas>("Canvas");
        flow.canvas.gameObject.AddComponent<Spin_Slot>();
        Pay_Table_UI table = flow.canvas.gameObject.AddComponent<Pay_Table_UI>();
        // Spin_Slot plays sounds through GetComponent<Sounds>() on its own object, so Canvas gets
        // its own Sounds and AudioSource, separate from the camera's.
        flow.canvas.gameObject.AddComponent<Sounds>();
        flow.canvas.gameObject.AddComponent<AudioSource>();
        // Winnings starts at "0" because Update_Winnings reads it back with int.Parse. StartsWith
        // matches both FreeSpins and FreeSpins_Text, which start disabled, so Show skips them.
        foreach (string name in new[] { "Credits", "Bet", "CurrentBet", "Current_Lines", "Winnings", "Alert", "Line_Win", "FreeSpins", "FreeSpins_Text" })
            Text(name, name == "Winnings" ? "0" : "").enabled = !name.StartsWith("FreeSpins");
        Add<Image>("BG");
        Add<Image>("Back Background");
        Obj("Icons");
        Obj("Boxes");
        GameObject hidden = Obj("Hidden");
        Obj("Visible");
        GameObject pay_table = Obj("Pay Table", hidden);
        // Thirteen pay table entries, Hidden/Pay Table/Icon_1 to Icon_13, each with a child Text.
        for (int i = 1; i <= 13; i++)
            Text("Text", "", Add<Image>("Icon_" + i, pay_table).gameObject);
        Obj("Pay_Lines", hidden);
        Button(Obj("Spin"), flow, "spin_slot");
        Button(Obj("Max Bet"), betting, "max_bet");
        Button(Obj("Lines Up"), betting, "increase_lines");
        Button(Obj("Lines Down"), betting, "decrease_lines");
        Button(Obj("Bet Up"), betting, "increase_bet");
        Button(Obj("Bet Down"), betting, "decrease_bet");
        Button(Obj("Show Pay Table"), table, "show_pay_table");
        Button(Obj("Show Pay Lines"), table, "show_pay_lines");
        Button(Obj("Reset Credits"), flow, "reset_credits");
        Button(Obj("Add Credits"), flow, "add_credits");
        Go("Main_Menu");
    }

    static void Bonus_Selector()
    {
        // Nothing is added to the camera, but it still gives the scene its MainCamera-tagged
        // object for Camera.main.
        Camera();
        GameObject selector = Obj("Selector");
        // Blanks fills the public fields blip and land with named placeholder clips or textures,
        // chosen by field type.
        Blanks(selector.AddComponent<Bonus_Selector>(), "blip", "land");
        selector.AddComponent<AudioSource>();
        GameObject games = Obj("Bonus Games");
        // One image per minigame, named exactly as its scene, under Bonus Games.
        foreach (string game in Minigames)
            Add<Image>(game, games);
    }

    static void Minigame_Menu()
    {
        Camera().AddComponent<Minigame_Menu>();
        // One Go button per minigame scene, plus one back to Main_Menu.
        Go(Minigames);
        Go("Main_Menu");
    }

    static void HighScore_List()
    {
        Camera().AddComponent<HighScore>();
        foreach (string name in new[] { "Game_Text", "Scores", "Names", "Average_Score" })
            Text(name);
        GameObject again = Obj("Play Again");
        // Play Again carries its own Button_Click, wired to go_to_prev_game.
        Button(again, again.AddComponent<Button_Click>(), "go_to_prev_game");
        Go("Minigame_Menu", "Main_Menu");
    }

    static void Bomb()
    {
        GameObject cam = Camera();
        cam.AddComponent<Update_Winnings>();
        cam.AddComponent<HighScore>();
        HowToPlay how = cam.AddComponent<HowToPlay_Bomb>();
        // The Explosion object becomes Bomb_Game's explosion prefab.
        Add<Bomb_Game>("Bomb").explosion = Engine.Prefab(Obj("Explosion"));
        // Winnings is a Text under GUI, starting at "0" so the camera's Update_Winnings, which
        // finds it by name in Awake, can parse it.
        Text("Winnings", "0", Obj("GUI"));
        foreach (string color in new[] { "Red", "Blue", "Yellow", "Green" })
        {
            GameObject score = Add<TextMesh>(color + "Score").gameObject;
            score.AddComponent<MeshRenderer>();
            score.AddComponent<Wire_Score>();
        }
        Add<TextMesh>("Disarmed").gameObject.AddComponent<MeshRenderer>();
        for (int i = 1; i <= 5; i++)
        {
            // Each of Pliers1 to Pliers5 is tagged Plier and sits under its own Position1 to
            // Position5, tagged Position, with value 1 to 5 and a Collider.
            Bomb_Pliers pliers = Add<Bomb_Pliers>("Pliers" + i, Obj("Position" + i, null, "Position"), "Plier");
            pliers.value = i;
            pliers.gameObject.AddComponent<Collider>();
        }
        for (int i = 1; i <= 5; i++)
            Add<TextMesh>("Multiplier" + i, null, "Mult").gameObject.AddComponent<MeshRenderer>();
        foreach (string color in new[] { "Red", "Blue", "Yellow", "Green" })
        {
            // All four wires are named Wire-mid and told apart only by their color parent, as in
            // Red/Wire-mid.
            GameObject wire = Add<Bomb_Wire>("Wire-mid", Obj(color), "Wire").gameObject;
            wire.AddComponent<Collider>();
            wire.AddComponent<MeshRenderer>();
        }
        // Two disabled spark renderers per color, RedSparks1 through GreenSparks2.
        foreach (string color in new[] { "Red", "Blue", "Yellow", "Green" })
            for (int i = 1; i <= 2; i++)
                Add<ParticleRenderer>(color + "Sparks" + i).enabled = false;
        HowTo(how);
    }

    static void HorseRacing()
    {
        Camera().AddComponent<HighScore>();
        Horse_Race race = Add<Horse_Race>("Horses");
        GameObject board = Obj("Leaderboard");
        string[] colors = { "Red", "Blue", "Orange", "Green", "Pink" };
        for (int i = 0; i < 5; i++)
        {
            // Horses are children of Horses, with horse_num 0 to 4 in colors order, each stored at
            // its index in race.horses.
            Pick_Horse horse = Add<Pick_Horse>(colors[i], race.gameObject);
            horse.horse_num = i;
            horse.gameObject.AddComponent<Collider>();
            horse.transform.position = new Vector3(-10, 0, 0);
            race.horses[i] = horse.gameObject;
            // Each leaderboard entry gets a disabled MeshRenderer and a Pick_Horse whose horse_num
            // is left unset, and is stored in race.leaderboard.
            GameObject leader = Obj(colors[i] + " Leader", board);
            leader.AddComponent<MeshRenderer>().enabled = false;
            leader.AddComponent<Pick_Horse>();
            race.leaderboard[i] = leader;
        }
        Text("Rule Text");
        GameObject prizes = Obj("Prize Texts");
        foreach (string color in colors)
            Text(color + " Prize Text", "", prizes);
    }

    static void Pickem()
    {
        GameObject cam = Camera();
        cam.AddComponent<Textures>();
        // Only blank_card is filled by Blanks, on the Pickem_GamePlay component.
        Blanks(cam.AddComponent<Pickem_GamePlay>(), "blank_card");
        cam.AddComponent<Update_Winnings>();
        cam.AddComponent<HighScore>();
        HowToPlay how = cam.AddComponent<HowToPlay_Pickem>();
        Text("Picks");
        Text("Winnings", "0");
        Background();
        GameObject cards = Obj("Pickems");
        // Thirteen cards, Card 0 to Card 12 under Pickems, with val equal to their index and a
        // child TextMesh named Text.
        for (int i = 0; i < 13; i++)
        {
            global::Pickem card = Add<global::Pickem>("Card " + i, cards);
            card.val = i;
            card.gameObject.AddComponent<MeshRenderer>();
            card.gameObject.AddComponent<Collider>();
            Add<TextMesh>("Text", card.gameObject);
        }
        HowTo(how);
    }

    static void High_Low()
    {
        GameObject cam = Camera();
        cam.AddComponent<AudioSource>();
        High_Low_Game game = cam.AddComponent<High_Low_Game>();
        Blanks(game, "win_sound", "lose_sound");
        cam.AddComponent<HighScore>();
        HowToPlay how = cam.AddComponent<HowToPlay_HighLow>();
        // game.cards 0 to 5 each start showing Cards/card_back, or no texture if that file is not
        // in Resources.
        for (int i = 0; i < 6; i++)
        {
            game.cards[i] = Add<PlayingCard>("Card " + i).gameObject;
            game.cards[i].AddComponent<MeshRenderer>().material.mainTexture = Resources.Load<Texture>("Cards/card_back");
        }
        // Card text objects are numbered 1 to 5 while the cards run 0 to 5; their renderers start
        // disabled, so Show lists nothing for them.
        for (int i = 1; i <= 5; i++)
            Add<TextMesh>("Card " + i + " Text").gameObject.AddComponent<MeshRenderer>().enabled = false;
        Text("Bank");
        Text("Bet");
        // Slider changes call update_bet on the game, so Program's slide command reaches it.
        Add<Slider>("Bet_Slider").onValueChanged.Wire(game, "update_bet");
        Button(Obj("Higher"), game, "guess_higher");
        Button(Obj("Lower"), game, "guess_lower");
        HowTo(how);
    }

    static void Five_Card_Pickem()
    {
        GameObject cam = Camera();
        cam.AddComponent<Textures>();
        cam.AddComponent<Spouse_Gameplay>();
        cam.AddComponent<Update_Winnings>();
        cam.AddComponent<HighScore>();
        HowToPlay how = cam.AddComponent<HowToPlay_FiveCard>();
        Add<TextMesh>("Winnings", Obj("GUI")).text = "0";
        Background();
        GameObject spouses = Obj("Spouses");
        // Five positions, first at the centre and then the four corners; each is scaled by 0.1, so
        // (7, 4, -1) becomes (0.7, 0.4, -0.1).
        Vector3[] slots = { new Vector3(0, 0, -1), new Vector3(7, 4, -1), new Vector3(7, -4, -1), new Vector3(-7, 4, -1), new Vector3(-7, -4, -1) };
        for (int i = 0; i < 5; i++)
        {
            // Spouse1 to Spouse5, tagged Spouse, with val 0 to 4.
            Spouse spouse = Add<Spouse>("Spouse" + (i + 1), spouses, "Spouse");
            spouse.val = i;
            spouse.gameObject.AddComponent<MeshRenderer>();
            spouse.gameObject.AddComponent<Collider>();
            spouse.transform.position = slots[i] * 0.1f;
        }
        // Score texts Spouse1_Score to Spouse5_Score, tagged SpouseText, start with their
        // renderers disabled.
        for (int i = 1; i <= 5; i++)
            Add<TextMesh>("Spouse" + i + "_Score", null, "SpouseText").gameObject.AddComponent<MeshRenderer>().enabled = false;
        HowTo(how);
    }

    static void Spinner()
    {
        GameObject cam = Camera();
        cam.AddComponent<AudioSource>();
        cam.AddComponent<HighScore>();
        HowToPlay how = cam.AddComponent<HowToPlay_Wheel>();
        Game_Spinner wheel = Add<Game_Spinner>("Wheel");
        // Fifteen fields are filled: wheel1 to wheel11, then x, blank, buzzer and win_sound.
        Blanks(wheel, Enumerable.Range(1, 11).Select(i => "wheel" + i).Concat(new[] { "x", "blank", "buzzer", "win_sound" }).ToArray());
        wheel.gameObject.AddComponent<MeshRenderer>();
        // Twenty-five TextMesh children named 1 to 25; only 10, 21 and 23 show a word, one letter
        // per line, and the rest are empty.
        for (int i = 1; i <= 25; i++)
            Add<TextMesh>(i.ToString(), wheel.gameObject).text = i == 10 || i == 21 || i == 23 ? "S\nt\nr\ni\nk\ne" : "";
        GameObject flipper = Obj("Flipper");
        flipper.AddComponent<Collider>();
        Blanks(flipper.AddComponent<FlipperNoise>(), "tick");
        flipper.AddComponent<AudioSource>();
        for (int i = 1; i <= 3; i++)
            Add<MeshRenderer>("Strike " + i);
        Wheel_Setup setup = Add<Wheel_Setup>("Canvas");
        GameObject gui = Obj("GUI");
        // Update_Winnings sits on the Winnings text itself and finds it by name in Awake.
        Text("Winnings", "0", gui).gameObject.AddComponent<Update_Winnings>();
        Text("Total", "0", gui);
        Text("Bonus", "", gui);
        Button(Obj("Spin Button"), wheel, "spin_wheel");
        Button(Obj("Quit Button"), setup, "hide_spin");
        HowTo(how);
    }

    static void Customize2()
    {
        Camera().AddComponent<Pays>();
        global::Customize2 custom = Add<global::Customize2>("Canvas");
        // Pick's button is wired to its own Customize_pick before the object is passed to
        // Engine.Prefab as custom.icon.
        GameObject pick = Add<Image>("Pick").gameObject;
        Button(pick, pick.AddComponent<Customize_pick>(), "pick_new_icon");
        custom.icon = Engine.Prefab(pick.GetComponent<Button>());
        // LoadAll returns the background textures in ordinal file-name order; each is then loaded
        // again by name as a Sprite, which Resources caches under its own key.
        custom.background_array = Resources.LoadAll("Icons/Backgrounds").Select(t => Resources.Load<Sprite>("Icons/Backgrounds/" + t.name)).ToList();
        // blank is fully transparent black.
        custom.blank = new Color(0, 0, 0, 0);
        Add<Image>("BG");
        Add<Image>("Background");
        Add<InputField>("CustomSetName").onEndEdit.Wire(custom, "change_set_name");
        for (int i = 1; i <= 13; i++)
        {
            GameObject icon = Add<Image>("Icon_" + i).gameObject;
            Text("Text", "", icon);
            // Each icon passes its own name, Icon_1 to Icon_13, to click_icon.
            Button(icon, custom, "click_icon", "Icon_" + i);
        }
        for (int i = 1; i <= 4; i++)
            Obj("Row " + i);
        // Menu and Menu Title are tagged Menu and MenuText.
        Add<Image>("Menu", null, "Menu");
        Add<Text>("Menu Title", null, "MenuText");
        Text("Text", "", Add<Image>("Background_Icons_Header").gameObject);
        GameObject categories = Obj("Icon_Categories");
        foreach (string category in new[] { "Standard", "Letters", "Animals", "Food", "Vehicles", "Special", "Flags", "Holidays" })
        {
            GameObject go = Add<Image>(category, categories).gameObject;
            Text("Text", category, go);
            // Each category button passes its name, the same text its child shows, to
            // change_category.
            Button(go, custom, "change_category", category);
        }
        Button(Obj("Prev Page"), custom, "prev_page");
        Button(Obj("Next Page"), custom, "next_page");
        Button(Obj("Prev Set"), custom, "prev_custom_set");
        Button(Obj("Next Set"), custom, "next_custom_set");
        Button(Obj("Change Background"), custom, "change_background");
        // hide_menu gets false as its argument.
        Button(Obj("Close Menu"), custom, "hide_menu", false);
        Go("Customize_Background", "Main_Menu");
    }

    static void Customize_Background()
    {
        Camera();
        global::Customize_Background custom = Add<global::Customize_Background>("Canvas");
        Add<Image>("BG");
        Add<Image>("BG2");
        foreach (string suffix in new[] { "", "2" })
            foreach (string color in new[] { "Red", "Blue", "Green" })
            {
                Slider slider = Add<Slider>(color + "_Slider" + suffix);
                slider.maxValue = 255;
                // The plain sliders drive update_bg_color and those with suffix 2 drive
                // update_bg_color_2; for example, Green_Slider2 calls update_bg_color_2. All run 0
                // to 255.
                slider.onValueChanged.Wire(custom, "update_bg_color" + (suffix == "" ? "" : "_2"));
            }
        Button(Obj("Next Background"), custom, "next_bg");
        Button(Obj("Prev Background"), custom, "prev_bg");
        Go("Customize2");
    }

    static void Customize()
    {
        Camera().AddComponent<Textures>();
        // For each of the 13 icons, three objects each carry a Customize: the Icon button wired to
        // clicked, its Input field and its Pic image.
        for (int i = 1; i <= 13; i++)
        {
            GameObject icon = Obj("Icon " + i);
            Button(icon, icon.AddComponent<global::Customize>(), "clicked");
            Add<InputField>("Icon " + i + " Input").gameObject.AddComponent<global::Customize>();
            Add<Image>("Icon " + i + " Pic").gameObject.AddComponent<global::Customize>();
        }
        foreach (string name in new[] { "Back", "Play" })
        {
            GameObject go = Obj(name);
            // Back calls back_to_main_menu and Play calls advance_to_game, each on its own
            // Customize.
            Button(go, go.AddComponent<global::Customize>(), name == "Back" ? "back_to_main_menu" : "advance_to_game");
        }
    }

    static void Icon_Store()
    {
        global::Icon_Store store = Camera().AddComponent<global::Icon_Store>();
        // Store Item, with its Icon button, Buy button and texts, is the template handed over as
        // store_object.
        GameObject item = Obj("Store Item");
        Add<Image>("Icon", item).gameObject.AddComponent<Button>();
        Text("Text", "", Add<Button>("Buy", item).gameObject);
        Text("Text", "", item);
        store.store_object = Engine.Prefab(item);
        // Close-Preview sits inside Preview-BG and is wired to hide_preview.
        GameObject close = Add<Image>("Close-Preview", Add<Image>("Preview-BG").gameObject).gameObject;
        Button(close, store, "hide_preview");
        Text("Text", "", close);
        foreach (string row in new[] { "Preview Row 1", "Preview Row 2", "Preview Row 3", "Preview Row 4", "Row 1", "Row 2" })
            Obj(row);
        Text("Credits");
        Go("Main_Menu");
    }

    static void Store()
    {
        Purchaser purchaser = Camera().AddComponent<Purchaser>();
        Text("Credits");
        // Buy 1K, Buy 10K and Buy 100K call Buy_1K_Credits, Buy_10K_Credits and Buy_100K_Credits.
        foreach (string amount in new[] { "1K", "10K", "100K" })
            Button(Obj("Buy " + amount), purchaser, "Buy_" + amount + "_Credits");
        Button(Obj("Restore"), purchaser, "RestorePurchases");
        Go("Main_Menu");
    }

    static GameObject Obj(string name, GameObject parent = null, string tag = "Untagged")
    {
        var go = new GameObject { name = name, tag = tag };
        // With no parent, SetParent gets null and the object stays at the root.
        go.transform.SetParent(parent?.transform);
        return go;
    }

    /// <summary>
    /// Each call makes a new object, so a component is never added to an existing one here.
    /// </summary>
    static T Add<T>(string name, GameObject parent = null, string tag = "Untagged") where T : Component, new() =>
        Obj(name, parent, tag).AddComponent<T>();

    static Text Text(string name, string text = "", GameObject parent = null)
    {
        Text t = Add<Text>(name, parent);
        t.text = text;
        return t;
    }

    static GameObject Camera()
    {
        // Tagged MainCamera so that Camera.main, which takes the first object with that tag, finds
        // it; each builder makes at most one.
        GameObject cam = Obj("Main Camera", null, "MainCamera");
        cam.AddComponent<Camera>();
        return cam;
    }

    /// <summary>
    /// An existing Button is reused, so an object never ends up with two; args are handed to Wire
    /// along with the target and method name.
    /// </summary>
    static void Button(GameObject go, Component target, string method, params object[] args) =>
        (go.GetComponent<Button>() ?? go.AddComponent<Button>()).onClick.Wire(target, method, args);

    /// <summary>Button_Click buttons, each named after the scene it opens.</summary>
    static void Go(params string[] scenes)
    {
        foreach (string scene in scenes)
        {
            // Each button gets its own Button_Click, wired to go_to_name on that object.
            GameObject go = Obj(scene);
            Button(go, go.AddComponent<Button_Click>(), "go_to_name");
        }
    }

    static void Background()
    {
        // BG parents two renderers, BG 1 and BG 2.
        GameObject bg = Obj("BG");
        Add<MeshRenderer>("BG 1", bg);
        Add<MeshRenderer>("BG 2", bg);
    }

    /// <summary>Every minigame's how-to-play button and its overlay, shown only while open.</summary>
    static void HowTo(HowToPlay how)
    {
        Button(Obj("HowToPlay"), how, "show_how_to_play");
        how.how_to_ui = Obj("How To UI");
        Text("Text", "", how.how_to_ui);
        Button(Obj("Close How To", how.how_to_ui), how, "hide_how_to_play");
        // The overlay is deactivated after its text and close button are added, so Show skips it
        // and its children while it stays inactive.
        how.how_to_ui.SetActive(false);
    }

    /// <summary>Blank textures and audio clips, each named after the field it is handed to.</summary>
    static void Blanks(Component component, params string[] fields)
    {
        foreach (string field in fields)
        {
            // Type.GetField with no flags finds public fields only. An AudioClip field gets a clip
            // and any other field a 128 by 128 Texture2D, each named after the field.
            var f = component.GetType().GetField(field);
            f.SetValue(component, f.FieldType == typeof(AudioClip) ? new AudioClip { name = field } : new Texture2D(128, 128) { name = field });
        }
    }
}
