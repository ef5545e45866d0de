// The host's side of the engine: starts the game and carries out the typed commands.
using System;
using System.Linq;
using System.Text;
using UnityEngine;

namespace Host
{
    /// <summary>
    /// Static state shared by Start, Run and Stop; Server is set only when Start launches its own
    /// server, and Stop clears it again.
    /// </summary>
    public static class Game
    {
        public static string ServerUrl;
        /// <summary>
        /// Stays null when an address was passed to Start, and then Stop has no server to stop.
        /// </summary>
        public static GameServer.GameServer Server;
        /// <summary>
        /// Program's read loop checks this before reading each line, so after the "quit" command no
        /// further line is read.
        /// </summary>
        public static bool Quit { get { return Engine.QuitRequested; } }

        /// <summary>Starts the server stand-in (unless one is named) and the game's first scene.</summary>
        public static void Start(string server)
        {
            // A null argument means no server was named: one is created over Resources.Root, and
            // the address its Start returns is used instead.
            if (server == null)
            {
                Server = new GameServer.GameServer(Resources.Root);
                server = Server.Start();
            }
            ServerUrl = server.Replace("http://", "").TrimEnd('/');
            Engine.Reset();
            // The project's Script Execution Order: Escape picks the screen to go back to before the buttons look.
            Engine.ExecutionOrder[typeof(EscapeStateClass)] = -1;
            Engine.SceneBuilder = Scenes.Build;
            Engine.LoadScene(Scenes.First);
            // Runs one frame after loading, so the first scene has had a frame before Program
            // prints its name and the first command arrives.
            Engine.Frame();
        }

        public static void Stop()
        {
            // Preferences are saved first; then the server is stopped only if Start created it,
            // and the reference is cleared so a second Stop skips it.
            PlayerPrefs.Save();
            if (Server != null) Server.Stop();
            Server = null;
        }

        /// <summary>
        /// Resolves a slash path: the first segment names a parentless object in Engine.Objects and
        /// the rest is looked up under it. Returns null when either part is missing.
        /// </summary>
        public static GameObject Find(string path)
        {
            // With a count of 2, only the first slash splits, so "/UIRoot/Tabs/Bank/" becomes
            // "UIRoot" and "Tabs/Bank" after the outer slashes are trimmed.
            string[] parts = path.Trim('/').Split(new[] { '/' }, 2);
            // When several roots share a name, the last one in Engine.Objects is taken.
            GameObject root = Engine.Objects.LastOrDefault(g => g.transform.parent == null && g.name == parts[0]);
            if (root == null || parts.Length == 1) return root;
            // Transform.Find receives the rest of the path, slashes included, and searches below
            // the root.
            Transform t = root.transform.Find(parts[1]);
            return t == null ? null : t.gameObject;
        }

        /// <summary>Carries out one typed command and returns what it shows.</summary>
        public static string Run(string command)
        {
            // Arguments are split on single spaces; rest is everything after the command word, so
            // in "input Name Ann Lee" words[0] is "input" and rest is "Name Ann Lee".
            string[] words = command.Split(' ');
            string rest = command.Substring(words[0].Length).Trim();
            // A missing object, a bad number, a missing argument or an unknown key name all end up
            // in the catch and come back as "error: <message>" instead of ending the program.
            try
            {
                Engine.Starts();
                switch (words[0])
                {
                    // The path is the whole rest, so it may contain spaces. The scene name is read
                    // after the frame, so a click that loads a scene reports the new one.
                    case "click":
                        GameObject target = Need(rest);
                        if (!Reachable(target, false)) return "not clickable: " + rest;
                        target.SendMessage("OnClick");
                        Engine.Frame();
                        return "clicked " + rest + "; scene " + Application.loadedLevelName;
                    case "drag":
                        // Form "drag <path> <x> <y>"; the path is words[1], so unlike click it
                        // cannot contain spaces.
                        GameObject card = Need(words[1]);
                        if (!Reachable(card, false)) return "not clickable: " + words[1];
                        Vector2 to = new Vector2(float.Parse(words[2]), float.Parse(words[3]));
                        // An object with a UIDragDropItem is moved through DragTo; any other
                        // object gets an OnDrag message carrying the target point.
                        if (card.GetComponent<UIDragDropItem>() == null) card.SendMessage("OnDrag", to);
                        else card.GetComponent<UIDragDropItem>().DragTo(to);
                        Engine.Frame();
                        return "dragged " + words[1] + "; at " + card.transform.position;
                    // A tap is checked against Camera.main rather than the root's UI camera, and
                    // it sends OnMouseDown instead of OnClick.
                    case "tap":
                        GameObject tapped = Need(rest);
                        if (!Reachable(tapped, true)) return "not clickable: " + rest;
                        tapped.SendMessage("OnMouseDown");
                        Engine.Frame();
                        return "tapped " + rest;
                    case "scroll":
                        GameObject scrolled = Need(words[1]);
                        if (!Reachable(scrolled, false)) return "not clickable: " + words[1];
                        // The amount comes from words[2]. After the frame, the field of view is
                        // reported only when the scrolled object has its own Camera.
                        scrolled.SendMessage("OnScroll", float.Parse(words[2]));
                        Engine.Frame();
                        Camera zoomed = scrolled.GetComponent<Camera>();
                        return "scrolled " + words[1] + (zoomed != null ? "; field of view " + zoomed.fieldOfView : "");
                    case "key":
                        // The key name must match a KeyCode member exactly, as in "key Escape".
                        // The report ends with "; quit" when that frame set the quit flag.
                        Input.Press((KeyCode)Enum.Parse(typeof(KeyCode), rest));
                        Engine.Frame();
                        return "key " + rest + "; scene " + Application.loadedLevelName + (Quit ? "; quit" : "");
                    case "input":
                        // Form "input <path> <text>": the text may contain spaces, so "input
                        // UIRoot/Name Ann Lee" sets the value to "Ann Lee". No frame is run, and
                        // an object without a UIInput ends up as an error.
                        Need(words[1]).GetComponent<UIInput>().value = rest.Substring(words[1].Length).Trim();
                        return "input " + words[1];
                    case "focus":
                    case "pause":
                        // The active objects are copied with ToArray before messaging, so handlers
                        // that add or remove objects don't change the loop. The flag is true only
                        // when rest is exactly "on".
                        foreach (GameObject g in Engine.Objects.Where(g => g.activeInHierarchy).ToArray()) g.SendMessage(words[0] == "focus" ? "OnApplicationFocus" : "OnApplicationPause", rest == "on");
                        Engine.Frame();
                        return words[0] + " " + rest + "; time scale " + Time.timeScale;
                    case "wait":
                        // The reported time is formatted with two decimals, for example "time
                        // 3.50".
                        Engine.Wait(float.Parse(rest));
                        return "time " + Time.time.ToString("0.00") + "; scene " + Application.loadedLevelName;
                    case "scene":
                        Application.LoadLevel(rest);
                        Engine.Frame();
                        return "scene " + Application.loadedLevelName;
                    case "show":
                        return Show(rest);
                    case "prefs":
                        // Each entry becomes "key = value", with newlines removed from the value
                        // before it is shortened.
                        return string.Join("\n", PlayerPrefs.All.Select(p => p.Key + " = " + Short(p.Value.Replace("\n", ""))));
                    case "quit":
                        Engine.QuitRequested = true;
                        return "bye";
                }
                // Reached only when no case matches, since every case returns.
                return "unknown command: " + words[0];
            }
            catch (Exception e) { return "error: " + e.Message; }
        }

        /// <summary>
        /// Values over 80 characters keep their first 80 and gain "...", so a 100-character value
        /// becomes 83 characters.
        /// </summary>
        static string Short(string value) { return value.Length > 80 ? value.Substring(0, 80) + "..." : value; }

        /// <summary>
        /// Like Find, but a missing object throws, so Run's catch reports "error: no object
        /// &lt;path&gt;".
        /// </summary>
        static GameObject Need(string path)
        {
            GameObject g = Find(path);
            if (g == null) throw new ArgumentException("no object " + path);
            return g;
        }

        /// <summary>
        /// Whether the player can touch the object, as NGUI's raycast (for a tap, the main camera's) finds it: active,
        /// its collider on (UIButton.isEnabled), its widget not invisible, and on the screen (its collider's centre) as its camera sees it.
        /// NGUI's camera is the one in the object's root; a root without one is laid out from the screen's centre.
        /// </summary>
        static bool Reachable(GameObject g, bool tap)
        {
            Collider collider = g.GetComponent<Collider>();
            UIWidget widget = g.GetComponent<UIWidget>();
            // For a tap the camera is Camera.main; otherwise it is the first Camera found under
            // the object's root, or null.
            Camera camera = tap ? Camera.main : g.transform.root.GetComponentInChildren<Camera>();
            // A BoxCollider's centre is turned into world space; any other collider, or none, uses
            // the object's position.
            Vector3 at = collider is BoxCollider box ? g.transform.TransformPoint(box.center) : g.transform.position;
            // Without a camera, UI units are scaled to pixels and the origin is shifted to
            // mid-screen, so on an 800x600 screen a point at (0,0,0) maps to (400,300,0).
            Vector3 p = camera != null ? camera.WorldToScreenPoint(at) : at * Screen.height / Scenes.UIHeight + new Vector3(Screen.width, Screen.height, 0) / 2;
            // Screen edges count as on screen, and a negative z (behind the camera) is rejected.
            return g.activeInHierarchy && (collider == null || collider.enabled) && (widget == null || widget.alpha > 0)
                && p.z >= 0 && p.x >= 0 && p.x <= Screen.width && p.y >= 0 && p.y <= Screen.height;
        }

        static string Show(string path)
        {
            var text = new StringBuilder();
            // An empty path lists every root; a given path must exist, or Need throws.
            var roots = path.Length > 0 ? new[] { Need(path) } : Engine.Objects.Where(g => g.transform.parent == null).ToArray();
            foreach (GameObject g in roots) Show(g, 0, text);
            // TrimEnd drops the newline left by the last line.
            return text.ToString().TrimEnd();
        }
        /// <summary>
        /// Each line is indented two spaces per depth, as in "  Name \"Play\" [button]". An
        /// inactive object returns before its children, so its whole subtree is left out.
        /// </summary>
        static void Show(GameObject g, int depth, StringBuilder text)
        {
            if (!g.activeInHierarchy) return;
            text.Append(' ', depth * 2).Append(g.name);
            UILabel label = g.GetComponent<UILabel>();
            if (label != null) text.Append(" \"").Append(label.text).Append('"');
            UISprite sprite = g.GetComponent<UISprite>();
            if (sprite != null) text.Append(" [").Append(sprite.spriteName).Append(']');
            UI2DSprite sprite2D = g.GetComponent<UI2DSprite>();
            if (sprite2D != null && sprite2D.sprite2D) text.Append(" [").Append(sprite2D.sprite2D.name).Append(']');
            AudioSource audio = g.GetComponent<AudioSource>();
            if (audio != null && audio.clip) text.Append(" sound ").Append(audio.clip.name);
            CharacterStats stats = g.GetComponent<CharacterStats>();
            // Health shows only when the maximum is above zero, as current over maximum, rounded,
            // for example "hp 73/120".
            if (stats != null && stats.Health > 0) text.Append(" hp ").Append(stats.GetCurrentHP().ToString("0")).Append('/').Append(stats.Health.ToString("0"));
            text.AppendLine();
            foreach (Transform c in g.transform) Show(c.gameObject, depth + 1, text);
        }
    }
}
