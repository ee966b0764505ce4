// The game's scenes and prefabs, which in Unity are engine data: built in code with only the
// objects that the scripts look up or that carry a script, as blank placeholders (no art).
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    public static class World
    {
        /// <summary>
        /// Builds the named scene and reports whether the name was known. Known names are Start,
        /// the four menu names, and level followed by a number; any other name builds nothing and
        /// gives false.
        /// </summary>
        public static bool Scene(string name)
        {
            switch (name)
            {
                case "Start":
                    Obj("GameManager", 0f, 0f).With<GameManager>();
                    return true;
                case "MainMenu":
                    MainMenu();
                    return true;
                case "SelectLevel":
                    SelectLevel();
                    return true;
                case "Options":
                    Options();
                    return true;
                case "Info":
                    MainCamera();
                    Obj("menu-wallpaper", 0f, 0f).With<AudioSource>().With<InfoManager>();
                    Click("button-back", Obj("uiEvents", 0f, 0f).AddComponent<UIEvent>().BackToMain);
                    return true;
            }
            // The text after the five letters of level must parse as an int: level7 builds level
            // 7, while level or levelx gives false.
            if (!name.StartsWith("level") || !int.TryParse(name.Substring(5), out int n)) return false;
            Level(n);
            return true;
        }

        static void MainMenu()
        {
            MainCamera();
            Obj("menu-wallpaper", 0f, 0f).With<AudioSource>().With<MainMenuManager>();
            (string, float, float)[] buttons = { ("play", 5f, 1f), ("options", 5f, -0.5f), ("info", 5f, -2f), ("share-facebook", -6f, -3f) };
            // Each menu button gets its MainMenu script, a 2.5 by 1 collider to be tapped, and an
            // AudioSource.
            foreach (var (button, x, y) in buttons) Obj(button, x, y).With<MainMenu>().Box(2.5f, 1f).With<AudioSource>();
            Obj("RandomCrates", 0f, 0f).With<RandomCrates>();
            Ground();
            Obj("fader", 0f, 0f).With<GUITexture>().With<SceneFadeInOut>();
            Obj("title", 0f, 3.5f).With<Renderer>().With<GuiRatioFixer>();
            UIEvent ui = Obj("uiEvents", 0f, 0f).AddComponent<UIEvent>();
            // Click makes a separate Button object at the origin for each UIEvent method, and the
            // host's click command finds it by this name.
            Click("button-play", ui.Play);
            Click("button-options", ui.Options);
            Click("button-info", ui.Info);
            Click("button-likefb", ui.LikeFB);
            Click("button-revorush", ui.OpenRevoRush);
        }

        // Three groups of three levels on the completeLevels strip, one group a world.
        static void SelectLevel()
        {
            MainCamera();
            Obj("menu-wallpaper", 0f, 0f).With<AudioSource>().With<SelectLevelManager>();
            Obj("bestScore", 0f, 4f).With<GUIText>();
            GameObject strip = Obj("completeLevels", 0f, -1f);
            string[] worlds = { "urban", "frozen", "nukeTown" };
            for (int g = 0; g < 3; g++)
            {
                // With runs its setter at once, so the lambda reads the current g. Each tween
                // moves the strip to x = -7g, which brings the buttons of group g to x -2, 0 and
                // 2.
                strip.With<iTweenEvent>(e => { e.tweenName = worlds[g]; e.position = new Vector3(-7f * g, -1f, 0f); e.time = 0.5f; });
                for (int i = 0; i < 3; i++)
                {
                    // Levels number from 1 across the groups: g = 1, i = 2 gives level 6.
                    int level = g * 3 + i + 1;
                    // Positions are local to the strip. x = 7g + 2i - 2 puts group 1 at 5, 7 and
                    // 9, and local y 1 on the strip at -1 gives world y 0.
                    GameObject button = Obj("level" + level, 7f * g + 2f * i - 2f, 1f, strip).With<SelectLevel>(s => s.levelIndex = level).Box(1.5f, 1.2f);
                    foreach (string child in new[] { "pfLock", "oneStar", "twoStars", "threeStars" }) Obj(child, 0f, 0f, button).With<Renderer>();
                }
                // World buttons sit at x -5, 0 and 5; the first one gets no lock child.
                GameObject world = Obj("world-" + worlds[g], 5f * g - 5f, -4f).With<SelectWorld>(s => s.index = g).Box(2f, 1f);
                if (g > 0) Obj("pfLock", 0f, 0f, world).With<Renderer>();
            }
            Obj("levelGroups", 0f, 0f).With<SelectLevelGroup>();
        }

        static void Options()
        {
            MainCamera();
            Obj("menu-wallpaper", 0f, 0f).With<AudioSource>().With<OptionsManager>();
            (string, float)[] checks = { ("check-music", 2f), ("check-sound", 1f), ("check-vibration", 0f), ("login-fb", 5000f), ("logout-fb", -1.5f) };
            // Each option gets its Options script, a 1 by 0.8 collider and a Renderer.
            foreach (var (check, y) in checks) Obj(check, 0f, y).With<Options>().Box(1f, 0.8f).With<Renderer>();
            Click("button-back", Obj("uiEvents", 0f, 0f).AddComponent<UIEvent>().BackToMain);
        }

        // Odd levels keep every nuke crate above a platform, so they can be finished with every
        // life; on even levels the nuke crates stand on wood bridged over gaps above the ground.
        static void Level(int n)
        {
            MainCamera().With<CameraShake>(s => s.shakeDecay = 0.005f);
            Obj("background", 0f, 0f).With<Level>(l => l.levelIndex = n).With<AudioSource>();
            Obj("ScoreText", -7f, 4.5f).With<Text>();
            Obj("LevelText", 7f, 4.5f).With<Text>();
            // Nuke icons 1 to 3 sit at x -7.8, -7.1 and -6.4.
            for (int i = 1; i <= 3; i++) Obj("pfNukeIcon" + i, -8.5f + 0.7f * i, 3.8f).With<Renderer>();
            Ground();
            if (n % 2 == 1)
            {
                Obj("platform", -5f, -2f).Box(3f, 0.4f);
                Obj("movingPlatform", 0f, -2f).Box(3f, 0.4f).With<MoveWithPlatform>();
                Obj("platform", 5f, -2f).Box(4f, 0.4f);
                Obj("wall", 7.1f, -1.3f).Box(0.2f, 1f);
                // The wind box is a trigger, set by the third Box argument, and its Wind pushes
                // with force (3, 0).
                Obj("wind", 6f, -1.3f).Box(2.4f, 1.2f, true).With<Wind>(w => w.Force = new Vector2(3f, 0f));
                // Crates are 1 high. A crate at y -1.3 has its bottom at -1.8, the top of a
                // platform at -2 that is 0.4 thick, and a nuke at -0.3 rests on its top at -0.8.
                Crate("wood1", -5f, -1.3f, 1f);
                Crate("nuke1", -5f, -0.3f, 0.9f);
                Crate("pfIceSmall", 0f, -1.3f, 1f);
                Crate("nuke2", 0f, -0.3f, 0.9f);
                Crate("wood2", 4f, -1.3f, 1f);
                Crate("nuke3", 4f, -0.3f, 0.9f);
                Crate("pfIceMedium", 5.5f, -1.3f, 1f);
                return;
            }
            // The first platform spans x -7.5 to -5.5. The others are 3 wide at -3, 1 and 5, which
            // leaves gaps 1 unit wide between all four.
            for (int i = 0; i < 4; i++) Obj("platform", i == 0 ? -6.5f : 4f * i - 7f, -2f).Box(i == 0 ? 2f : 3f, 0.4f);
            for (int i = 1; i <= 3; i++)
            {
                // Wood i is 2 wide at x = 4i - 9, so wood1 spans -6 to -4, across the gap from
                // -5.5 to -4.5, and its nuke stands on it.
                Crate("wood" + i, 4f * i - 9f, -1.3f, 2f);
                Crate("nuke" + i, 4f * i - 9f, -0.3f, 0.9f);
            }
            Crate("wood4", -5f, 0.7f, 0.9f);
            Crate("wood5", 5.5f, -1.3f, 1f);
        }

        /// <summary>
        /// Builds a fresh prefab for the Resources path; an unknown path gives null.
        /// </summary>
        public static GameObject Prefab(string path)
        {
            switch (path)
            {
                // Falling crates are square, with the given size as their side, and are tagged by
                // their kind.
                case "pfWoodCrateSmall": return Falling(path, "WoodCrates", 0.8f);
                case "pfNukeCrate": return Falling(path, "NukeCrates", 1f);
                case "pfWoodCrateMedium": return Falling(path, "WoodCrates", 1.2f);
                case "pfWoodLarge": return Falling(path, "WoodCrates", 1.6f);
                case "pfExplosion":
                    return Obj(path, 0f, 0f).With<Renderer>().With<AudioSource>().With<NukeExplosion>().With<CamShakeSimple>();
                case "pfGameOver":
                    GameObject over = Panel(path).With<GameOverManager>();
                    Obj("restart", -2f, -2f, over).With<GameOver>().Box(2f, 1f).With<AudioSource>();
                    Obj("select", 2f, -2f, over).With<GameOver>().Box(2f, 1f).With<AudioSource>();
                    return over;
                case "pfLevelComplete":
                    GameObject done = Panel(path).With<LevelCompleteManager>();
                    Obj("levelInfo", 0f, 2f, done).With<GUIText>();
                    string[] buttons = { "restart", "select", "next" };
                    // The buttons restart, select and next sit at x -3, 0 and 3.
                    for (int i = 0; i < 3; i++) Obj(buttons[i], 3f * i - 3f, -2f, done).With<LevelComplete>().Box(2f, 1f).With<AudioSource>();
                    string[] stars = { "oneStar", "twoStars", "threeStars" };
                    // Star i gets i+1 addBonusPoints events 0.3 s apart, and boomParticles 0.1 s
                    // after the last. For example, threeStars fires whoosh at 0.2, bonus at 0.5,
                    // 0.8 and 1.1, and boom at 1.2.
                    for (int i = 0; i < 3; i++)
                    {
                        Animation rating = Obj(stars[i], 0f, 3f, done).With<RateAnimEvents>().With<AudioSource>().AddComponent<Animation>();
                        rating.playAutomatically = true;
                        // Events are added in rising time order, which Animation relies on because
                        // it waits only the difference from the previous event.
                        rating.AddEvent(0.2f, "whoosh");
                        for (int k = 0; k <= i; k++) rating.AddEvent(0.5f + 0.3f * k, "addBonusPoints");
                        rating.AddEvent(0.6f + 0.3f * i, "boomParticles");
                    }
                    return done;
                case "Effects/pfCrateExplode":
                    GameObject blast = Obj(path, 0f, 0f).With<ParticleRenderer>().With<ParticleSortingLayer>().With<AudioSource>().With<CrateExplode>();
                    Obj("score", 0f, 0.5f, blast).With<GainScore>();
                    return blast;
                case "Effects/pfIceCracked":
                    return Obj(path, 0f, 0f).With<ParticleRenderer>().With<ParticleSortingLayer>();
                case "Effects/pfBonusPoints":
                    return Obj(path, 0f, 0f).With<ParticleSystem>().With<Renderer>().With<ParticleSortLayerScript>();
            }
            return null;
        }

        /// <summary>
        /// Both end panels share the pow-md, bestScore and currentScore children.
        /// </summary>
        static GameObject Panel(string name)
        {
            GameObject panel = Obj(name, 0f, 0f).With<Renderer>();
            Obj("pow-md", 3f, 2f, panel).With<Renderer>().With<Animation>();
            Obj("bestScore", 0f, 1f, panel).With<GUIText>();
            Obj("currentScore", 0f, 0f, panel).With<GUIText>();
            return panel;
        }

        static GameObject MainCamera()
        {
            GameObject camera = Obj("mainCamera", 0f, 0f).With<Camera>();
            // Camera.main finds the camera by this tag.
            camera.tag = "MainCamera";
            camera.transform.position = new Vector3(0f, 0f, -10f);
            return camera;
        }

        /// <summary>
        /// The ground is 20 wide at y -5, so its top is at -4.5.
        /// </summary>
        static void Ground() => Obj("groundCollider", 0f, -5f).Box(20f, 1f);

        static void Click(string name, Action call) => Obj(name, 0f, 0f).With<Button>(b => b.onClick.AddListener(call));

        static GameObject Falling(string name, string tag, float size)
        {
            // The collider is size by size, for example 1.2 by 1.2 for pfWoodCrateMedium.
            GameObject crate = Obj(name, 0f, 0f).With<Rigidbody2D>().Box(size, size).With<DestroyOffScreen>();
            crate.tag = tag;
            return crate;
        }

        // Level crates: wood and ice can be tapped; ice takes two taps and shows its crack.
        static void Crate(string name, float x, float y, float width)
        {
            GameObject crate = Obj(name, x, y).With<Rigidbody2D>().Box(width, 1f).With<DestroyOffScreen>();
            // Ice crates are tagged WoodCrates too.
            crate.tag = name.StartsWith("nuke") ? "NukeCrates" : "WoodCrates";
            // Nuke crates get no CrateManager, so they are not clickable.
            if (name.StartsWith("nuke")) return;
            bool ice = name.StartsWith("pfIce");
            // Wood breaks on one click, ice on two.
            crate.With<CrateManager>(c => { c.clickable = true; c.clicksBeforeDestroy = ice ? 2 : 1; });
            if (ice) Obj("crack", 0f, 0f, crate).With<Renderer>();
        }

        static GameObject Obj(string name, float x, float y, GameObject parent = null)
        {
            GameObject go = new GameObject(name);
            // The parent is set before localPosition, so x and y end up relative to the parent.
            // Because the parent setter keeps the world position, the reverse order would give
            // other offsets.
            go.transform.parent = parent?.transform;
            go.transform.localPosition = new Vector3(x, y, 0f);
            return go;
        }

        static GameObject With<T>(this GameObject go, Action<T> set = null) where T : Component, new()
        {
            // AddComponent runs first, then the optional setter. The GameObject is returned so
            // that calls can chain.
            T component = go.AddComponent<T>();
            set?.Invoke(component);
            return go;
        }

        /// <summary>
        /// Box sizes a BoxCollider2D; trigger defaults to false.
        /// </summary>
        static GameObject Box(this GameObject go, float width, float height, bool trigger = false) =>
            go.With<BoxCollider2D>(b => { b.size = new Vector2(width, height); b.isTrigger = trigger; });
    }
}
