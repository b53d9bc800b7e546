// The player: the Unity engine's part of running the app, on this stand-in. It loads the build's scenes (the
// scene files are missing, so a scene is built from its script's fields), runs the frames and coroutines, and
// reads console commands (show, press, click, type, pick, wait, rotate, quit) that do what a user's touch does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using TMPro;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

namespace UnityPlayer
{
    public static class Player
    {
        // the build settings: scene index → the script of that scene
        static readonly string[] scenes =
        {
            "login1", "login", "login", "Main", "person", "welnetro", "dacar", "dacar", "cowchinqr", "cowchinqr",
            "cowchin", "telretra", "chingo核准", "採購", "welnetro1", "特支費申請", "主管指定沖銷", "採購一級核准", "採購二級核准", "收款報表",
            "合約執行進度", "合約請款控制表", "收款確認表", "採購單付款確認", "採購付款狀態報表", "合約結案控制表", "合約驗收控制表", "合約結案控制表", "合約驗收控制表", "工程材料表",
            "倉儲領料審核", "倉儲領料出庫", "倉儲單據狀態看板", "盤營盤損申請", "特支費審核", "部門聯絡函申請", "門禁紀錄表", "投訴信箱", "財務單最高主管審核", "供應商資料修改",
        };

        internal const int ChildrenMade = 24;

        // what the missing scene files set and no script does: a dropdown's options, and the label showing its choice
        static readonly Dictionary<string, string[]> sceneOptions = new Dictionary<string, string[]>
        {
            ["login.部門編號"] = new[] { "0", "3" },
            ["login.系統語言_cb"] = new[] { "繁體中文", "簡體中文", "English", "Indonesia" },
            ["cowchin.月"] = Enumerable.Range(1, 12).Select(m => m.ToString("00")).ToArray(),
            ["cowchin.月1"] = Enumerable.Range(1, 12).Select(m => m.ToString("00")).ToArray(),
            ["cowchin.級別1"] = new[] { "", "0", "1", "2", "3", "4", "5" },
        };
        static readonly Dictionary<string, string> sceneCaptions = new Dictionary<string, string> { ["login.系統語言_cb"] = "語言" };
        // the objects a scene file holds hidden and no script's Start hides
        static readonly HashSet<string> sceneHidden = new HashSet<string> { "部門聯絡函申請.畫面六" };

        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<GameObject> rows = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<Coroutine, (MonoBehaviour owner, float since)> waits = new Dictionary<Coroutine, (MonoBehaviour, float)>();
        static MonoBehaviour script;
        static bool started;
        static string sceneName;
        static int? sceneToLoad;
        static long frame;
        static DateTime last;
        static readonly StringBuilder output = new StringBuilder();
        internal static int pendingRequests, run;
        internal static bool quit;

        public static string Server => Environment.GetEnvironmentVariable("ERP_SERVER") is string s && s != "" ? s : "http://127.0.0.1:5080";
        public static string DataFolder
        {
            get
            {
                var d = Environment.GetEnvironmentVariable("ERP_DATA");
                if (string.IsNullOrEmpty(d)) d = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "erp-client");
                Directory.CreateDirectory(d);
                return d;
            }
        }

        public static void Main(string[] args)
        {
            Console.OutputEncoding = Encoding.UTF8;
            Console.Write(Start(args.Length > 0 ? args[0] : "0"));
            string line;
            while (!quit && (line = Console.ReadLine()) != null) Console.Write(Do(line));
            if (!quit) Console.Write(Do("quit"));
        }

        // starts the app afresh on a scene (index or script name), as the phone does on launch
        public static string Start(string scene)
        {
            output.Clear();
            run++; pendingRequests = 0; UnityWebRequestAsyncOperation.last = null; // what the last run still waits for is not this one's
            ResetStatics();
            var size = (Environment.GetEnvironmentVariable("ERP_SCREEN") ?? "").Split('x');
            Screen.Reset(size.Length == 2 && int.TryParse(size[0], out var w) && int.TryParse(size[1], out var h) ? w : 1600,
                size.Length == 2 && int.TryParse(size[1], out var h2) ? h2 : 1000);
            quit = false; frame = 0; Time.now = 0; last = DateTime.Now;
            bool byName = !int.TryParse(scene, out var i);
            // a script started by name finds the server as the login screen leaves it when its first server answers,
            // and the language as its 初始化系統語言 and dropdown leave it (the saved choice, else 繁體中文)
            if (byName)
            {
                global::Main.Global.阿帕契路徑 = Server + "/portalweb/wp-content/themes/twentytwentyone/login.php?"; global::Main.Global.預設伺服器路徑 = "id";
                typeof(login).GetMethod("初始化系統語言", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(typeof(login)), null);
                global::Main.Global.系統語言 = sceneOptions["login.系統語言_cb"][PlayerPrefs.HasKey("SelectedValue") ? PlayerPrefs.GetInt("SelectedValue") : 0];
            }
            Load(byName ? scene : scenes[i], byName ? -1 : i);
            RunUntilIdle();
            return Flush();
        }

        // the scripts' statics start as a new process has them
        static List<(FieldInfo field, object value)> firstStatics;
        static void ResetStatics()
        {
            if (firstStatics == null)
            {
                firstStatics = new List<(FieldInfo, object)>();
                foreach (var t in typeof(Player).Assembly.GetTypes().Where(t => t.Namespace == null && !t.IsGenericTypeDefinition
                    && (typeof(MonoBehaviour).IsAssignableFrom(t) || typeof(MonoBehaviour).IsAssignableFrom(t.DeclaringType)) && t != typeof(UniWebView)))
                    foreach (var f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(f => !f.IsLiteral && !f.IsInitOnly))
                        firstStatics.Add((f, f.GetValue(null)));
            }
            // an empty collection is made anew, anything else is set back
            foreach (var (f, v) in firstStatics)
                f.SetValue(null, v is System.Collections.ICollection c && c.Count == 0 && !(v is Array) ? Activator.CreateInstance(v.GetType()) : v);
        }

        public static void LoadScene(int index) => sceneToLoad = index;

        static void Load(string name, int index)
        {
            foreach (var go in objects.ToArray()) DestroyObject(go);
            coroutines.Clear(); waits.Clear(); rows.Clear();
            var type = typeof(Player).Assembly.GetTypes().First(t => t.Name == name && typeof(MonoBehaviour).IsAssignableFrom(t));
            sceneName = (index >= 0 ? index + " " : "") + name;
            var root = new GameObject(name);
            root.AddComponent<CanvasScaler>();
            script = (MonoBehaviour)root.Add(type);
            // what the scene file would have filled: an object for each field of an engine type
            foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                var ft = f.FieldType;
                if (ft.IsArray && typeof(UnityEngine.Object).IsAssignableFrom(ft.GetElementType())) { f.SetValue(script, Array.CreateInstance(ft.GetElementType(), 0)); continue; }
                if (!typeof(UnityEngine.Object).IsAssignableFrom(ft)) continue;
                var go = new GameObject(f.Name);
                object value = ft == typeof(GameObject) ? go
                    : typeof(Transform).IsAssignableFrom(ft) ? go.transform
                    : typeof(Component).IsAssignableFrom(ft) ? go.Add(ft)
                    : Activator.CreateInstance(ft, ft == typeof(Texture2D) ? new object[] { 2, 2 } : null);
                ((UnityEngine.Object)value).name = f.Name;
                if (sceneHidden.Contains(name + "." + f.Name)) go.SetActive(false);
                if (value is Sprite sprite) sprite.texture.name = f.Name;
                f.SetValue(script, value);
            }
            foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (!sceneOptions.TryGetValue(name + "." + f.Name, out var texts)) continue;
                var d = ((UnityEngine.Object)f.GetValue(script) as GameObject ?? ((Component)f.GetValue(script)).gameObject).GetComponent<TMP_Dropdown>();
                d.AddOptions(texts.Select(t => new TMP_Dropdown.OptionData(t)).ToList());
                if (sceneCaptions.TryGetValue(name + "." + f.Name, out var label)) d.caption = (TMP_Text)type.GetField(label, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(script);
                d.value = 0;
            }
            started = false;
            // Only the scene's own script gets Awake here, where Unity calls it on every active
            // MonoBehaviour in the scene.
            Call(script, "Awake");
        }

        static void Call(MonoBehaviour target, string method)
        {
            var m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (m == null) return;
            try
            {
                var r = m.Invoke(target, null);
                if (r is IEnumerator e) target.StartCoroutine(e);
            }
            catch (TargetInvocationException e) { Log(target.GetType().Name + "." + method + ": " + Brief(e.InnerException)); }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { routine = routine };
            waits[c] = (owner, Time.now);
            coroutines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            try
            {
                if (!c.routine.MoveNext()) { c.done = true; return; }
                waits[c] = (waits[c].owner, Time.now);
            }
            catch (Exception e) { c.done = true; Log("Coroutine: " + Brief(e)); }
        }

        /// <summary>
        /// WWW derives from CustomYieldInstruction, not AsyncOperation, so yielding it resumes on
        /// the next frame whatever its state, where Unity waits until it is done. A yielded
        /// Coroutine is ready once it has ended or been stopped.
        /// </summary>
        static bool Ready(Coroutine c) => c.routine.Current switch
        {
            WaitForSeconds w => Time.now - waits[c].since >= w.seconds,
            Coroutine inner => inner.done || inner.stopped,
            AsyncOperation op => op.done,
            _ => true,
        };

        static void Frame()
        {
            frame++;
            var now = DateTime.Now;
            Time.delta = (float)(now - last).TotalSeconds; Time.now += Time.delta; last = now;
            // Start and Update likewise run only on the scene's script. Update is skipped only
            // when that script's own object is inactive, while Unity also skips a disabled
            // component or an object under an inactive parent.
            if (script != null && !started) { started = true; Call(script, "Start"); }
            else if (script != null && script.gameObject.activeSelf) Call(script, "Update");
            foreach (var c in coroutines.ToArray())
            {
                if (!c.done && !c.stopped && waits[c].owner && Ready(c)) Step(c);
                // A coroutine ends early only when its owner is destroyed; Unity also stops a
                // MonoBehaviour's coroutines when its GameObject is deactivated.
                if (c.done || c.stopped || !waits[c].owner) { c.done = true; coroutines.Remove(c); }
            }
            UnityEngine.Input.keyDown = false;
            if (sceneToLoad is int i) { sceneToLoad = null; Load(scenes[i], i); }
        }

        // a request on its way, or a coroutine that goes on without waiting for time to pass
        static bool WaitsOnServer() => pendingRequests > 0 || sceneToLoad != null || !started
            || coroutines.Any(c => !c.done && (c.routine.Current is UnityWebRequestAsyncOperation || (!(c.routine.Current is WaitForSeconds) && Ready(c))));

        static void RunUntilIdle()
        {
            var until = DateTime.Now.AddSeconds(60);
            // Frames come as fast as the 2 ms pauses allow, not at a set frame rate. They stop
            // once nothing waits on the server, or after 60 seconds at most.
            do { Thread.Sleep(2); Frame(); } while (WaitsOnServer() && DateTime.Now < until && !quit);
            if (DateTime.Now >= until) Log("still waiting: " + pendingRequests + " requests, " + string.Join(", ", coroutines.Where(c => !c.done).Select(c => c.routine.GetType().Name + " on " + c.routine.Current)));
        }

        // one console command, as a user's touch; answers what it printed
        public static string Do(string line)
        {
            var parts = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0) return "";
            try
            {
                // A console command counts as a key press: anyKeyDown stays true until the end of
                // the next frame.
                UnityEngine.Input.keyDown = true;
                switch (parts[0])
                {
                    case "show": Show(); break;
                    case "press": Press(parts[1], parts.Length > 2 ? parts[2] : null); break;
                    case "click": Button(int.Parse(parts[1]), parts.Length > 2 ? int.Parse(parts[2]) : 0).onClick.Invoke(); break;
                    case "type": Element<TMP_InputField>(parts[1]).Type(parts.Length > 2 ? parts[2] : ""); break;
                    case "pick": Pick(parts[1], parts.Length > 2 ? parts[2] : ""); break;
                    case "wait":
                        var end = DateTime.Now.AddSeconds(double.Parse(parts[1], System.Globalization.CultureInfo.InvariantCulture));
                        while (DateTime.Now < end && !quit) { Thread.Sleep(10); Frame(); }
                        break;
                    case "rotate": Screen.Rotate(); break;
                    // Quitting calls OnApplicationQuit only on the scene's script, not on every
                    // script as Unity does.
                    case "quit": Call(script, "OnApplicationQuit"); RunUntilIdle(); quit = true; break;
                    default: Log("unknown command: " + parts[0]); break;
                }
            }
            catch (Exception e) when (e is not TargetInvocationException) { Log(parts[0] + ": " + e.Message); }
            catch (TargetInvocationException e) { Log(parts[0] + ": " + Brief(e.InnerException)); }
            if (!quit) RunUntilIdle();
            return Flush();
        }

        static void Press(string method, string arg)
        {
            var m = script.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public).FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (arg == null ? 0 : 1));
            // a button the script wires itself
            if (m == null && arg == null) { ((GameObject)Field(method, typeof(GameObject))).GetComponentInChildren<UnityEngine.UI.Button>().onClick.Invoke(); return; }
            if (m == null) throw new MissingMethodException(script.GetType().Name, method);
            var type = arg == null ? null : m.GetParameters()[0].ParameterType;
            var args = arg == null ? null : new[] { typeof(UnityEngine.Object).IsAssignableFrom(type) ? Field(arg, type)
                : Convert.ChangeType(arg, type, System.Globalization.CultureInfo.InvariantCulture) };
            if (m.Invoke(script, args) is IEnumerator e) script.StartCoroutine(e);
        }

        // a field of the scene, or "N:K", the K-th such element of row N
        static T Element<T>(string name) where T : Component
        {
            var rc = name.Split(':');
            if (rc.Length == 2 && int.TryParse(rc[0], out var r)) return Visible()[r - 1].GetComponentsInChildren<T>()[int.Parse(rc[1])];
            return (T)Field(name, typeof(T));
        }

        // the scene object of a field, as the type asked for (a scene button hands such objects to its method)
        static object Field(string name, Type type)
        {
            var f = script.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) ?? throw new MissingFieldException(name);
            var v = f.GetValue(script);
            var go = v as GameObject ?? (v as Component)?.gameObject;
            return type.IsInstanceOfType(v) ? v : type == typeof(GameObject) ? go : go.components.FirstOrDefault(type.IsInstanceOfType) ?? go.Add(type);
        }

        static void Pick(string name, string value)
        {
            var rc = name.Split(':');
            var f = rc.Length == 2 ? null : script.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            var v = f?.GetValue(script);
            if ((v as TMP_Dropdown ?? (v as GameObject)?.components.OfType<TMP_Dropdown>().FirstOrDefault()) is TMP_Dropdown d)
            {
                int i = d.options.FindIndex(o => o.text == value);
                d.value = i >= 0 ? i : int.Parse(value);
            }
            else Element<Toggle>(name).isOn = value == "on";
        }

        static List<GameObject> Visible() => rows.Where(g => !g.destroyed && g.activeInHierarchy).ToList();

        static UnityEngine.UI.Button Button(int row, int k) => Visible()[row - 1].GetComponentsInChildren<UnityEngine.UI.Button>()[k];

        static void Show()
        {
            var o = output;
            o.AppendLine($"== scene {sceneName} ({Screen.width}x{Screen.height} {Screen.orientation}) ==");
            var panels = new List<string>();
            foreach (var f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (!(f.GetValue(script) is UnityEngine.Object v) || !v) continue;
                var go = v as GameObject ?? (v as Component)?.gameObject;
                if (go == null || !go.activeInHierarchy || rows.Contains(go)) continue;
                var desc = Describe(go, false);
                if (desc != "") o.AppendLine($"{f.Name}: {desc}");
                else if (v is GameObject) panels.Add(f.Name);
            }
            if (panels.Count > 0) o.AppendLine("shown: " + string.Join(", ", panels));
            foreach (var web in objects.Where(g => !g.destroyed).SelectMany(g => g.components.OfType<UniWebView>()))
                o.AppendLine($"web view: {web.url} ({(web.shown ? "shown" : "hidden")}{(web.EmbeddedToolbar.shown ? ", toolbar" : "")})");
            var list = Visible();
            for (int i = 0; i < list.Count; i++) o.AppendLine($"row {i + 1}: {Describe(list[i], true)}");
        }

        static string Describe(GameObject go, bool deep)
        {
            var parts = new List<string>();
            IEnumerable<Component> comps = deep ? All(go) : go.components;
            foreach (var c in comps)
                switch (c)
                {
                    case TMP_Text t when !string.IsNullOrEmpty(t.text): parts.Add(Quote(t.text)); break;
                    case Text t when !string.IsNullOrEmpty(t.text): parts.Add(Quote(t.text)); break;
                    case TMP_InputField f: parts.Add("input " + Quote(f.text)); break;
                    case Toggle t: if (!deep || t.isOn) parts.Add("toggle " + (t.isOn ? "on" : "off")); break;
                    case TMP_Dropdown d when d.options.Count > 0:
                        parts.Add($"dropdown [{d.value}] of " + string.Join(" | ", d.options.Select(x => x.text))); break;
                    case XCharts.Runtime.BarChart b: parts.Add(b.Describe()); break;
                    case RawImage r when r.texture is Texture2D t && (t.name != "" || t.data != null): parts.Add("picture " + (t.name != "" ? t.name : t.width + "x" + t.height)); break;
                    case RawImage r when r.texture is WebCamTexture: parts.Add("camera"); break;
                }
            if (deep)
            {
                var buttons = go.GetComponentsInChildren<UnityEngine.UI.Button>();
                var live = Enumerable.Range(0, buttons.Length).Where(i => buttons[i].onClick.listeners.Count > 0).ToList();
                if (live.Count > 0) parts.Add("buttons " + string.Join(",", live));
            }
            return string.Join("  ", parts);
        }

        static IEnumerable<Component> All(GameObject g) =>
            g.components.Concat(g.transform.children.Where(c => c.gameObject.activeSelf).SelectMany(c => All(c.gameObject)));

        static string Quote(string s) => "\"" + s.Replace("\n", "\\n") + "\"";

        internal static GameObject Clone(GameObject src, Transform parent)
        {
            var g = CloneTree(src, parent);
            rows.Add(g);
            return g;
        }

        static GameObject CloneTree(GameObject src, Transform parent)
        {
            var g = new GameObject(src.name + "(Clone)") { active = src.active };
            var (from, to) = ((RectTransform)src.transform, (RectTransform)g.transform);
            // A clone keeps its source's anchored position and size but not its rotation, which
            // Unity's Instantiate also copies.
            to.anchoredPosition = from.anchoredPosition; to.sizeDelta = from.sizeDelta;
            foreach (var c in src.components.Where(c => !(c is Transform)))
            {
                // Components are copied member by member, so a reference held by a copied
                // component still points at the original's objects. Unity instead remaps
                // references inside the cloned hierarchy to the clones.
                var copy = c.Copy();
                copy.go = g;
                g.components.Add(copy);
            }
            foreach (var child in src.transform.children.ToArray()) CloneTree(child.gameObject, g.transform);
            if (parent != null) g.transform.SetParent(parent, false);
            return g;
        }

        internal static void DestroyObject(GameObject go)
        {
            if (go.destroyed) return;
            go.destroyed = true;
            objects.Remove(go);
            rows.Remove(go);
            go.transform.SetParent(null, false);
            foreach (var child in go.transform.children.ToArray()) DestroyObject(child.gameObject);
        }

        // an exception as Unity's console shows it: its message and the script line it came from
        static string Brief(Exception e)
        {
            var at = new System.Diagnostics.StackTrace(e, true).GetFrames().FirstOrDefault(f => f.GetFileName()?.Contains("/src/") == true);
            return e.GetType().Name + ": " + e.Message + (at == null ? "" : $" at {at.GetMethod()?.DeclaringType?.Name}.{at.GetMethod()?.Name} ({Path.GetFileName(at.GetFileName())}:{at.GetFileLineNumber()})");
        }

        internal static void Log(string text) { lock (output) output.AppendLine(text); }

        static string Flush() { lock (output) { var s = output.ToString(); output.Clear(); return s; } }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// Scenes load only by build index, using the script named for that index in the player's
        /// scenes table. The load happens at the end of the next frame the player runs.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex) => UnityPlayer.Player.LoadScene(sceneBuildIndex);
    }
}
