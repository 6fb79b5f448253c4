// Stand-in for the Unity engine: Resources.Load, which builds a prefab from a plain view file instead of Unity's asset.
//
// View file: <Application.dataPath>/Resources/<name>.txt, one object a line, indented two spaces a level below its
// parent. Blank lines and lines starting with '#' are skipped.
//
//     Name: Component, Component(field=value, field=value)
//
//   - Name is everything before the first ':' (spaces inside are kept). "Name" alone is an object with no components.
//   - A leading '!' makes the object start inactive: "!CopyItem: ItemView".
//   - A component is a type name, short ("UILabel") or full ("Seed.MainArea1Item"), looked up in Assembly-CSharp,
//     Plugins, UnityEngine and the other loaded assemblies.
//   - field=value sets a field (any visibility) or a settable property of the component whose type is a string, a
//     number, a bool, an enum, or a Vector2/Vector3 as its numbers split by spaces or commas ("x y z":
//     Transform(localScale=0 0 0) starts an object hidden by scale; "5,2" in quotes).
//     A value may be written in double quotes ("a, b") to hold ',', ')' or spaces; inside quotes \" is a quote,
//     \\ a backslash and \n a line break.
//   - A field of a GameObject or Component type may be given the name of an object of the file instead
//     ("target=Protocol"): the first object of that name found breadth-first from the root, as a prefab points a
//     field at any object of its own; name binding (below) then leaves that field alone.
//   - The first line at the left margin is the root; if there are several, a blank root named after the file holds them.
//
// Example:
//     MainCity: MainCityView
//       btnBag: NGUIButtonEvent(eventName=MainCity_Bag), UISprite(spriteName=bag)
//       title: UILabel(text="Main city")
//       !CopyItem: CityItem
//
// After building, each component's saved fields (public, or [SerializeField]) of a GameObject or Component type, or
// an array or List of one, are bound to the object of the field's name: the first found breadth-first below the
// component's own object (itself included), else in the whole tree; an array or List gets every object of that name,
// in file order. An object found without the component asked for gets one added. A field still empty gets a new
// blank child of that name carrying a component of the field's type (the placeholder for missing art); an array's
// empty slots get one each. Components added so are bound the same way. A placeholder belongs to the field it was made
// for: no other field is bound to it (two items of a view each get their own blank "icon").
//
// The result is a template: not live, no Awake until Object.Instantiate copies it. A name without a file gives a
// blank GameObject of that name. Loads are cached by file path.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    public sealed class Resources
    {
        static readonly Dictionary<string, GameObject> loaded = new Dictionary<string, GameObject>();
        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

        // The fields a file points at an object by name, resolved once its tree is built.
        class NamedRef
        {
            public Component owner;
            public FieldInfo field;
            public string target;
            public string where;
        }

        static readonly List<NamedRef> namedRefs = new List<NamedRef>();

        // The placeholders made while binding the tree being built; searches by name pass over them.
        static readonly HashSet<GameObject> placeholders = new HashSet<GameObject>();

        public static Object Load(string path)
        {
            string file = Path.Combine(Path.Combine(Application.dataPath, "Resources"), path + ".txt");
            GameObject template;
            if (loaded.TryGetValue(file, out template) && !template.destroyed) return template;
            string shortName = Path.GetFileName(path);
            template = File.Exists(file) ? Build(File.ReadAllLines(file), shortName, file) : new GameObject(shortName, false);
            loaded[file] = template;
            return template;
        }

        // ---- parsing ----

        static GameObject Build(string[] lines, string fileName, string file)
        {
            namedRefs.Clear();
            var tops = new List<GameObject>();
            var stack = new List<GameObject>();
            for (int n = 0; n < lines.Length; n++)
            {
                string line = lines[n].TrimEnd();
                string text = line.TrimStart(' ');
                if (text.Length == 0 || text[0] == '#') continue;
                int level = (line.Length - text.Length) / 2;
                if (level > stack.Count) level = stack.Count;
                stack.RemoveRange(level, stack.Count - level);

                bool inactive = text[0] == '!';
                if (inactive) text = text.Substring(1);
                int colon = text.IndexOf(':');
                string name = (colon < 0 ? text : text.Substring(0, colon)).Trim();
                var go = new GameObject(name, false);
                go.activeFlag = !inactive;
                if (level == 0) tops.Add(go);
                else go.transform.Attach(stack[level - 1].transform);
                stack.Add(go);
                if (colon >= 0) AddComponents(go, text.Substring(colon + 1), file, n + 1);
            }
            GameObject root;
            if (tops.Count == 1) root = tops[0];
            else
            {
                root = new GameObject(fileName, false);
                foreach (GameObject top in tops) top.transform.Attach(root.transform);
            }
            foreach (NamedRef r in namedRefs)
            {
                GameObject found = FindFirst(root, r.target);
                if (found == null) Debug.LogError(r.where + ": no object named '" + r.target + "' for " + r.field.Name);
                else r.field.SetValue(r.owner, Pick(found, r.field.FieldType, new Queue<Component>()));
            }
            Bind(root);
            namedRefs.Clear();
            placeholders.Clear();
            return root;
        }

        static void AddComponents(GameObject go, string specs, string file, int lineNo)
        {
            foreach (string spec in SplitTopLevel(specs))
            {
                int open = spec.IndexOf('(');
                string typeName = (open < 0 ? spec : spec.Substring(0, open)).Trim();
                if (typeName.Length == 0) continue;
                Type type = ResolveType(typeName);
                if (type == null)
                {
                    Debug.LogError(file + ":" + lineNo + ": no component type named '" + typeName + "'");
                    continue;
                }
                Component c = go.GetComponent(type) is Transform ? go.transform : go.Attach(type);
                if (open < 0) continue;
                int close = spec.LastIndexOf(')');
                string args = spec.Substring(open + 1, (close > open ? close : spec.Length) - open - 1);
                foreach (string pair in SplitTopLevel(args))
                {
                    int eq = pair.IndexOf('=');
                    if (eq < 0)
                    {
                        Debug.LogError(file + ":" + lineNo + ": expected field=value, got '" + pair.Trim() + "'");
                        continue;
                    }
                    string error = SetMember(c, pair.Substring(0, eq).Trim(), Unquote(pair.Substring(eq + 1).Trim()), file + ":" + lineNo);
                    if (error != null) Debug.LogError(file + ":" + lineNo + ": " + error);
                }
            }
        }

        /// <summary>Splits at commas that are outside parentheses and quotes.</summary>
        static List<string> SplitTopLevel(string s)
        {
            var parts = new List<string>();
            int depth = 0, start = 0;
            bool quoted = false;
            for (int i = 0; i < s.Length; i++)
            {
                char ch = s[i];
                if (quoted)
                {
                    if (ch == '\\') i++;
                    else if (ch == '"') quoted = false;
                }
                else if (ch == '"') quoted = true;
                else if (ch == '(') depth++;
                else if (ch == ')') depth--;
                else if (ch == ',' && depth == 0)
                {
                    parts.Add(s.Substring(start, i - start));
                    start = i + 1;
                }
            }
            parts.Add(s.Substring(start));
            parts.RemoveAll(p => p.Trim().Length == 0);
            return parts;
        }

        static string Unquote(string v)
        {
            if (v.Length < 2 || v[0] != '"' || v[v.Length - 1] != '"') return v;
            var sb = new StringBuilder();
            for (int i = 1; i < v.Length - 1; i++)
            {
                char ch = v[i];
                if (ch == '\\' && i + 1 < v.Length - 1)
                {
                    char next = v[++i];
                    sb.Append(next == 'n' ? '\n' : next);
                }
                else sb.Append(ch);
            }
            return sb.ToString();
        }

        static string SetMember(Component c, string member, string raw, string where)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            for (Type t = c.GetType(); t != null && t != typeof(Object); t = t.BaseType)
            {
                FieldInfo f = t.GetField(member, flags | BindingFlags.DeclaredOnly);
                if (f != null && !f.IsInitOnly && IsObjectType(f.FieldType))
                {
                    namedRefs.Add(new NamedRef { owner = c, field = f, target = raw, where = where });
                    return null;
                }
                if (f != null && !f.IsInitOnly)
                {
                    object value;
                    if (!Parse(raw, f.FieldType, out value)) return "cannot set " + member + " (" + f.FieldType.Name + ") to '" + raw + "'";
                    f.SetValue(c, value);
                    return null;
                }
            }
            PropertyInfo p = c.GetType().GetProperty(member, BindingFlags.Instance | BindingFlags.Public);
            if (p != null && p.CanWrite)
            {
                object value;
                if (!Parse(raw, p.PropertyType, out value)) return "cannot set " + member + " (" + p.PropertyType.Name + ") to '" + raw + "'";
                p.SetValue(c, value, null);
                return null;
            }
            return c.GetType().Name + " has no field or settable property '" + member + "'";
        }

        static bool Parse(string raw, Type type, out object value)
        {
            value = null;
            try
            {
                if (type == typeof(string)) value = raw;
                else if (type.IsEnum) value = Enum.Parse(type, raw, true);
                else if (type == typeof(bool)) value = bool.Parse(raw);
                else if (type.IsPrimitive || type == typeof(decimal)) value = Convert.ChangeType(raw, type, CultureInfo.InvariantCulture);
                else if (type == typeof(Vector2) || type == typeof(Vector3))
                {
                    string[] parts = raw.Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    var n = new float[3];
                    if (parts.Length != (type == typeof(Vector2) ? 2 : 3)) return false;
                    for (int i = 0; i < parts.Length; i++) n[i] = float.Parse(parts[i].Trim(), CultureInfo.InvariantCulture);
                    value = type == typeof(Vector2) ? (object)new Vector2(n[0], n[1]) : new Vector3(n[0], n[1], n[2]);
                }
                else return false;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>A component type by full or short name; the game's assembly first, then Plugins, then the engine.</summary>
        static Type ResolveType(string name)
        {
            Type found;
            if (types.TryGetValue(name, out found)) return found;
            foreach (string asm in new[] { "Assembly-CSharp", "Plugins" })
            {
                try { Assembly.Load(asm); }
                catch (Exception) { }
            }
            var assemblies = new List<Assembly>(AppDomain.CurrentDomain.GetAssemblies());
            assemblies.Sort((a, b) => Rank(a).CompareTo(Rank(b)));
            foreach (Assembly asm in assemblies)
            {
                Type t = asm.GetType(name, false);
                if (t != null && typeof(Component).IsAssignableFrom(t) && !t.IsAbstract) return types[name] = t;
            }
            foreach (Assembly asm in assemblies)
            {
                Type[] all;
                try { all = asm.GetTypes(); }
                catch (ReflectionTypeLoadException e) { all = e.Types; }
                foreach (Type t in all)
                {
                    if (t != null && t.Name == name && typeof(Component).IsAssignableFrom(t) && !t.IsAbstract) return types[name] = t;
                }
            }
            return null;
        }

        static int Rank(Assembly a)
        {
            string n = a.GetName().Name;
            return n == "Assembly-CSharp" ? 0 : n == "Plugins" ? 1 : n == "UnityEngine" ? 2 : 3;
        }

        // ---- binding ----

        static void Bind(GameObject root)
        {
            var queue = new Queue<Component>();
            foreach (Component c in root.GetComponentsInChildren<Component>(true)) queue.Enqueue(c);
            while (queue.Count > 0)
            {
                Component c = queue.Dequeue();
                foreach (FieldInfo f in Cloner.SavedFields(c.GetType()))
                {
                    Type ft = f.FieldType;
                    if (namedRefs.Exists(r => ReferenceEquals(r.owner, c) && r.field.Name == f.Name && r.field.DeclaringType == f.DeclaringType)) continue;
                    if (IsObjectType(ft)) BindOne(c, f, root, queue);
                    else if (ft.IsArray && IsObjectType(ft.GetElementType())) BindMany(c, f, ft.GetElementType(), root, queue);
                    else if (Cloner.IsList(ft) && IsObjectType(ft.GetGenericArguments()[0])) BindMany(c, f, ft.GetGenericArguments()[0], root, queue);
                }
            }
        }

        static bool IsObjectType(Type t)
        {
            return t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t);
        }

        static void BindOne(Component c, FieldInfo f, GameObject root, Queue<Component> added)
        {
            GameObject found = FindFirst(c.gameObject, f.Name) ?? FindFirst(root, f.Name);
            object value = null;
            if (found != null) value = Pick(found, f.FieldType, added);
            else if (IsEmpty(f.GetValue(c))) value = Pick(Placeholder(c, f.Name), f.FieldType, added);
            if (value != null) f.SetValue(c, value);
        }

        static void BindMany(Component c, FieldInfo f, Type element, GameObject root, Queue<Component> added)
        {
            var found = new List<GameObject>();
            FindAll(c.gameObject, f.Name, found);
            if (found.Count == 0) FindAll(root, f.Name, found);
            var items = new List<object>();
            if (found.Count > 0)
            {
                foreach (GameObject go in found)
                {
                    object item = Pick(go, element, added);
                    if (item != null) items.Add(item);
                }
            }
            else
            {
                var current = f.GetValue(c) as IList;
                if (current != null)
                    foreach (object item in current)
                        items.Add(IsEmpty(item) ? Pick(Placeholder(c, f.Name), element, added) : item);
            }
            IList result;
            if (f.FieldType.IsArray)
            {
                Array array = Array.CreateInstance(element, items.Count);
                for (int i = 0; i < items.Count; i++) array.SetValue(items[i], i);
                result = array;
            }
            else
            {
                result = (IList)Activator.CreateInstance(f.FieldType);
                foreach (object item in items) result.Add(item);
            }
            f.SetValue(c, result);
        }

        static bool IsEmpty(object value)
        {
            var obj = value as Object;
            return value == null || (obj != null && obj.destroyed);
        }

        static GameObject Placeholder(Component owner, string name)
        {
            var go = new GameObject(name, false);
            placeholders.Add(go);
            go.transform.Attach(owner.transform);
            return go;
        }

        /// <summary>The object itself for a GameObject field, else its component of that type (added if missing).</summary>
        static object Pick(GameObject go, Type type, Queue<Component> added)
        {
            if (type == typeof(GameObject)) return go;
            Component c = go.GetComponent(type);
            if (c != null) return c;
            if (type.IsAbstract || type == typeof(Component) || type == typeof(Behaviour) || type == typeof(MonoBehaviour)) return null;
            c = go.Attach(type);
            added.Enqueue(c);
            return c;
        }

        static GameObject FindFirst(GameObject start, string name)
        {
            var queue = new Queue<Transform>();
            queue.Enqueue(start.transform);
            while (queue.Count > 0)
            {
                Transform t = queue.Dequeue();
                if (placeholders.Contains(t.go)) continue;
                if (t.go.name == name) return t.go;
                foreach (Transform child in t.children) queue.Enqueue(child);
            }
            return null;
        }

        static void FindAll(GameObject go, string name, List<GameObject> found)
        {
            if (placeholders.Contains(go)) return;
            if (go.name == name) found.Add(go);
            foreach (Transform child in go.transform.children) FindAll(child.go, name, found);
        }
    }
}
