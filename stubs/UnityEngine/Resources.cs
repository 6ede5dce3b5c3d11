// Stand-in for UnityEngine: Resources (files under Resources/ in the build output: text assets, prefabs in the
// stand-in's JSON form, blank placeholders for art), the prefab builder and Instantiate's copying.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.Json;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<(string, Type), Object> s_assets = new Dictionary<(string, Type), Object>();
		static readonly Dictionary<string, GameObject> s_prefabs = new Dictionary<string, GameObject>();

		static string Folder { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

		// Nothing is held beyond what the caches keep.
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }

		internal static void ClearCache()
		{
			s_assets.Clear();
			s_prefabs.Clear();
		}

		internal static Object Load(string path, Type type)
		{
			if (path == null) return null;
			if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
				return PrefabBuilder.Pick(LoadPrefab(path), type, null, false);
			if (s_assets.TryGetValue((path, type), out Object cached)) return cached;
			// Texture, Sprite and other Object types are made without looking for any file, so
			// every path yields a blank 1x1 object, whereas Unity returns null when no asset
			// exists at the path; text assets come only from a .json file, while Unity accepts
			// several text extensions.
			Object asset;
			if (type == typeof(TextAsset))
			{
				string file = Path.Combine(Folder, path + ".json");
				if (!File.Exists(file)) return null;
				asset = new TextAsset { m_text = File.ReadAllText(file) };
			}
			else if (type == typeof(Texture) || type == typeof(Texture2D))
				asset = new Texture2D();
			else if (type == typeof(Sprite))
				asset = new Sprite { m_texture = new Texture2D { name = Path.GetFileName(path), m_isAsset = true } };
			else if (typeof(Object).IsAssignableFrom(type) && !type.IsAbstract && type != typeof(Object))
				asset = (Object)Activator.CreateInstance(type, true);   // a blank placeholder: the art is missing
			else
				return null;
			asset.name = Path.GetFileName(path);
			asset.m_isAsset = true;
			s_assets[(path, type)] = asset;
			return asset;
		}

		// The prefab asset at Resources/<path>.prefab, or null.
		internal static GameObject LoadPrefab(string path)
		{
			if (s_prefabs.TryGetValue(path, out GameObject cached)) return cached;
			string file = Path.Combine(Folder, path + ".prefab");
			if (!File.Exists(file)) return null;
			JsonElement root;
			try
			{
				// Prefabs are read at load time from JSON files (comments and trailing commas
				// allowed); Unity serializes prefabs in YAML and does not parse them at runtime.
				JsonDocumentOptions options = new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true };
				using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file), options))
					root = doc.RootElement.Clone();
			}
			catch (JsonException e)
			{
				Debug.LogError("Prefab " + path + ": " + e.Message);
				return null;
			}
			return PrefabBuilder.Build(root, path, go => s_prefabs[path] = go);
		}
	}

	// Where an object built from a prefab node came from.
	internal sealed class PrefabSource
	{
		public JsonElement node;
		public string path;      // from the prefab's root ("" = the root)
		public GameObject root;  // what "" names for references outside a rebuilt part
		public string file;
	}

	internal static class PrefabBuilder
	{
		static readonly Dictionary<string, Type> s_types = new Dictionary<string, Type>();

		sealed class Context
		{
			public string file;
			public GameObject sourceRoot;
			public GameObject outsideRoot;
			public readonly Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();
			public readonly List<(Component, JsonElement)> components = new List<(Component, JsonElement)>();

			public GameObject Find(string path)
			{
				if (objects.TryGetValue(path, out GameObject go)) return go;
				if ((object)outsideRoot == null) return null;
				if (path == "") return outsideRoot;
				Transform t = outsideRoot.transform.Find(path);
				return (object)t == null ? null : t.m_gameObject;
			}
		}

		// A prefab asset: built, fields set, no messages, in no scene.
		internal static GameObject Build(JsonElement node, string file, Action<GameObject> onBuilt)
		{
			Context ctx = new Context { file = file };
			GameObject root = BuildObject(node, null, "", ctx);
			MarkAsset(root);
			onBuilt(root);
			SetFields(ctx);
			return root;
		}

		// A fresh copy of an object from its node, in no scene yet. References to objects outside that node's
		// part of the prefab keep pointing at the originals.
		internal static GameObject Rebuild(GameObject original)
		{
			PrefabSource s = original.m_source;
			Context ctx = new Context { file = s.file };
			if (s.path != "")
			{
				ctx.sourceRoot = s.root;
				ctx.outsideRoot = s.root;
			}
			GameObject copy = BuildObject(s.node, null, s.path, ctx);
			SetFields(ctx);
			return copy;
		}

		static void MarkAsset(GameObject go)
		{
			go.m_isAsset = true;
			foreach (Component c in go.m_components) c.m_isAsset = true;
			foreach (Transform child in go.transform.m_children) MarkAsset(child.m_gameObject);
		}

		static GameObject BuildObject(JsonElement node, Transform parent, string path, Context ctx)
		{
			GameObject go = new GameObject(GetString(node, "name") ?? "GameObject", false);
			if ((object)ctx.sourceRoot == null) ctx.sourceRoot = go;
			if (node.TryGetProperty("active", out JsonElement active) && (active.ValueKind == JsonValueKind.False || active.ValueKind == JsonValueKind.True))
				go.m_activeSelf = active.GetBoolean();
			if ((object)parent != null)
			{
				go.transform.m_parent = parent;
				parent.m_children.Add(go.transform);
			}
			go.m_source = new PrefabSource { node = node, path = path, root = ctx.sourceRoot, file = ctx.file };
			ctx.objects.TryAdd(path, go);

			List<Component> claimed = new List<Component>();
			if (node.TryGetProperty("components", out JsonElement components) && components.ValueKind == JsonValueKind.Array)
			{
				foreach (JsonElement cn in components.EnumerateArray())
				{
					string typeName = GetString(cn, "type");
					Type type = typeName == null ? null : FindType(typeName);
					if (type == null || !typeof(Component).IsAssignableFrom(type))
					{
						Debug.LogError("Prefab " + ctx.file + ": unknown component type '" + typeName + "' at '" + path + "'");
						continue;
					}
					Component c;
					if (type == typeof(Transform))
						c = go.transform;
					else
					{
						c = go.m_components.Find(x => x.GetType() == type && !(x is Transform) && !claimed.Contains(x));
						if ((object)c == null) c = go.AddComponent(type);
						if ((object)c == null) continue;
					}
					claimed.Add(c);
					ctx.components.Add((c, cn));
				}
			}
			if (node.TryGetProperty("children", out JsonElement children) && children.ValueKind == JsonValueKind.Array)
			{
				foreach (JsonElement child in children.EnumerateArray())
				{
					string childName = GetString(child, "name") ?? "GameObject";
					BuildObject(child, go.transform, path == "" ? childName : path + "/" + childName, ctx);
				}
			}
			return go;
		}

		static string GetString(JsonElement node, string key)
		{
			return node.ValueKind == JsonValueKind.Object && node.TryGetProperty(key, out JsonElement v) && v.ValueKind == JsonValueKind.String
				? v.GetString() : null;
		}

		static void SetFields(Context ctx)
		{
			foreach ((Component c, JsonElement node) in ctx.components)
				SetMembers(c, node, ctx, true);
		}

		static void SetMembers(object target, JsonElement node, Context ctx, bool isComponent)
		{
			Type type = target.GetType();
			foreach (JsonProperty p in node.EnumerateObject())
			{
				if (isComponent && p.Name == "type") continue;
				try
				{
					if (!SetMember(target, type, p.Name, p.Value, ctx))
						Debug.LogWarning("Prefab " + ctx.file + ": " + type.Name + " has no field or property '" + p.Name + "'");
				}
				catch (Exception e)
				{
					if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
					Debug.LogError("Prefab " + ctx.file + ": " + type.Name + "." + p.Name + ": " + e.Message);
				}
			}
		}

		const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		static bool SetMember(object target, Type type, string name, JsonElement value, Context ctx)
		{
			for (Type t = type; t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, Members);
				if (f != null)
				{
					f.SetValue(target, Convert(value, f.FieldType, ctx));
					return true;
				}
			}
			// Falls back to properties with setters, and the field lookup above takes private
			// fields whatever their attributes; Unity's deserializer fills only serialized fields
			// and never calls property setters.
			for (Type t = type; t != null; t = t.BaseType)
			{
				PropertyInfo p = t.GetProperty(name, Members);
				if (p != null && p.SetMethod != null && p.GetIndexParameters().Length == 0)
				{
					p.SetValue(target, Convert(value, p.PropertyType, ctx));
					return true;
				}
			}
			return false;
		}

		static object Convert(JsonElement v, Type t, Context ctx)
		{
			if (v.ValueKind == JsonValueKind.Null)
				return t.IsValueType && System.Nullable.GetUnderlyingType(t) == null ? Activator.CreateInstance(t) : null;
			t = System.Nullable.GetUnderlyingType(t) ?? t;
			if (typeof(Object).IsAssignableFrom(t))
			{
				if (v.ValueKind != JsonValueKind.String) throw new FormatException("expected a path string for " + t.Name);
				return Resolve(v.GetString(), t, ctx);
			}
			if (t == typeof(string))
				return v.ValueKind == JsonValueKind.String ? v.GetString() : v.GetRawText();
			if (t.IsEnum)
				return v.ValueKind == JsonValueKind.Number ? Enum.ToObject(t, v.GetInt64()) : Enum.Parse(t, v.GetString());
			if (t == typeof(bool))
				return v.GetBoolean();
			if (t.IsPrimitive || t == typeof(decimal))
			{
				object n = v.ValueKind == JsonValueKind.String ? (object)v.GetString() : v.GetDecimal();
				return System.Convert.ChangeType(n, t, CultureInfo.InvariantCulture);
			}
			if (t.IsArray)
			{
				Type element = t.GetElementType();
				Array array = Array.CreateInstance(element, v.GetArrayLength());
				int i = 0;
				foreach (JsonElement e in v.EnumerateArray()) array.SetValue(Convert(e, element, ctx), i++);
				return array;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				Type element = t.GetGenericArguments()[0];
				IList list = (IList)Activator.CreateInstance(t);
				foreach (JsonElement e in v.EnumerateArray()) list.Add(Convert(e, element, ctx));
				return list;
			}
			if (v.ValueKind == JsonValueKind.Object)
			{
				object instance = t.IsValueType ? Activator.CreateInstance(t) : Cloner.NewInstance(t);
				SetMembers(instance, v, ctx, false);
				return instance;
			}
			throw new FormatException("cannot read " + v.ValueKind + " as " + t.Name);
		}

		// "path", "path:TypeName", "@resource" or "@resource:TypeName".
		static Object Resolve(string reference, Type t, Context ctx)
		{
			string path = reference, typeName = null;
			int colon = reference.LastIndexOf(':');
			if (colon >= 0)
			{
				path = reference.Substring(0, colon);
				typeName = reference.Substring(colon + 1);
			}
			if (path.StartsWith("@"))
			{
				string resource = path.Substring(1);
				if (t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t) || (t == typeof(Object) && typeName != null))
				{
					GameObject asset = Resources.LoadPrefab(resource);
					if ((object)asset == null)
					{
						Debug.LogError("Prefab " + ctx.file + ": no prefab '" + resource + "'");
						return null;
					}
					return Pick(asset, t, typeName, true);
				}
				return Resources.Load(resource, t == typeof(Object) ? typeof(GameObject) : t);
			}
			GameObject go = ctx.Find(path);
			if ((object)go == null)
			{
				Debug.LogError("Prefab " + ctx.file + ": no object at '" + path + "'");
				return null;
			}
			return Pick(go, t, typeName, true);
		}

		internal static Object Pick(GameObject go, Type t, string typeName, bool complain)
		{
			if ((object)go == null) return null;
			if (t == typeof(GameObject) || (t == typeof(Object) && typeName == null)) return go;
			if (t == typeof(Transform)) return go.transform;
			foreach (Component c in go.m_components)
				if (t.IsInstanceOfType(c) && (typeName == null || TypeMatches(c.GetType(), typeName))) return c;
			if (complain) Debug.LogError("Prefab: no " + (typeName ?? t.Name) + " on '" + go.name + "'");
			return null;
		}

		static bool TypeMatches(Type type, string typeName)
		{
			for (Type t = type; t != null; t = t.BaseType)
				if (t.Name == typeName || t.FullName == typeName) return true;
			return false;
		}

		// A class by full name, or a global-namespace (or UnityEngine) class by its plain name.
		internal static Type FindType(string name)
		{
			if (s_types.TryGetValue(name, out Type cached)) return cached;
			foreach (string candidate in new[] { name, "UnityEngine." + name })
			{
				foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
				{
					Type t = asm.GetType(candidate, false);
					if (t != null)
					{
						s_types[name] = t;
						return t;
					}
				}
			}
			return null;
		}
	}

	// Instantiate: rebuilds objects that came from a prefab node, copies the others.
	internal static class Cloner
	{
		internal static Object Instantiate(Object original)
		{
			if (Object.IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			if (original is GameObject go) return CloneTree(go);
			if (original is Component c)
			{
				GameObject copy = CloneTree(c.m_gameObject);
				Type type = c.GetType();
				int index = 0;
				foreach (Component x in c.m_gameObject.m_components)
				{
					if ((object)x == c) break;
					if (x.GetType() == type) index++;
				}
				foreach (Component x in copy.m_components)
					if (x.GetType() == type && index-- == 0) return x;
				return copy.GetComponent(type);
			}
			// A memberwise copy, so reference fields such as lists and arrays are shared with the
			// original; Unity copies the serialized data of assets such as ScriptableObject.
			Object clone = original.ShallowClone();
			clone.m_isAsset = false;
			clone.name = original.name + "(Clone)";
			return clone;
		}

		static GameObject CloneTree(GameObject original)
		{
			// An object from a prefab node is rebuilt from that node, so field changes made to the
			// original after it was built are not carried into the copy, whereas Unity clones the
			// original's current state.
			GameObject copy = original.m_source != null ? PrefabBuilder.Rebuild(original) : CopyTree(original);
			copy.name = original.name + "(Clone)";
			copy.m_activeSelf = original.m_activeSelf;
			Transform ot = original.transform, ct = copy.transform;
			ct.m_localPosition = ot.position;
			ct.m_localRotation = ot.rotation;
			ct.m_localScale = ot.m_localScale;
			RegisterTree(copy);
			Engine.RefreshTree(copy);
			return copy;
		}

		static void RegisterTree(GameObject go)
		{
			Engine.Register(go);
			foreach (Transform child in go.transform.m_children) RegisterTree(child.m_gameObject);
		}

		static GameObject CopyTree(GameObject original)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			List<(Component, Component)> pairs = new List<(Component, Component)>();
			GameObject copy = CopyObject(original, null, map, pairs);
			foreach ((Component from, Component to) in pairs)
				CopyFields(from, to, map, 0);
			return copy;
		}

		static GameObject CopyObject(GameObject src, Transform parent, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
		{
			GameObject dst = new GameObject(src.name, false);
			dst.m_activeSelf = src.m_activeSelf;
			dst.m_source = src.m_source;
			Transform st = src.transform, dt = dst.transform;
			dt.m_localPosition = st.m_localPosition;
			dt.m_localRotation = st.m_localRotation;
			dt.m_localScale = st.m_localScale;
			if ((object)parent != null)
			{
				dt.m_parent = parent;
				parent.m_children.Add(dt);
			}
			map[src] = dst;
			map[st] = dt;
			List<Component> claimed = new List<Component>();
			foreach (Component c in src.m_components.ToArray())
			{
				if (c is Transform) continue;
				Type type = c.GetType();
				Component d = dst.m_components.Find(x => x.GetType() == type && !(x is Transform) && !claimed.Contains(x));
				if ((object)d == null) d = dst.AddComponent(type);
				if ((object)d == null) continue;
				claimed.Add(d);
				if (c is Behaviour b) ((Behaviour)d).m_enabled = b.m_enabled;
				map[c] = d;
				pairs.Add((c, d));
			}
			foreach (Transform child in st.m_children.ToArray())
				CopyObject(child.m_gameObject, dt, map, pairs);
			return dst;
		}

		const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		// Copies the fields the class itself declares (not the engine's bookkeeping), pointing references to objects
		// inside the copied hierarchy at their copies.
		static void CopyFields(object from, object to, Dictionary<Object, Object> map, int depth)
		{
			for (Type t = from.GetType(); t != null && t != typeof(object) && t != typeof(Object) && t != typeof(Component)
				&& t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(Fields))
				{
					// Copies every declared field, private ones without SerializeField included,
					// skipping only NonSerialized and delegate fields; Unity's Instantiate copies
					// serialized fields only and leaves the others at their defaults.
					if (f.IsDefined(typeof(NonSerializedAttribute), false) || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
					if (TryCopy(f.GetValue(from), map, depth, out object value))
						f.SetValue(to, value);
				}
			}
		}

		static bool TryCopy(object value, Dictionary<Object, Object> map, int depth, out object result)
		{
			result = value;
			if (value == null || value is string || value.GetType().IsValueType) return true;
			if (value is Object o)
			{
				if (map.TryGetValue(o, out Object mapped)) result = mapped;
				return true;
			}
			if (value is Delegate || depth > 8) return false;
			Type type = value.GetType();
			if (value is Array array)
			{
				Array copy = Array.CreateInstance(type.GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++)
				{
					object e = array.GetValue(i);
					copy.SetValue(TryCopy(e, map, depth + 1, out object ce) ? ce : e, i);
				}
				result = copy;
				return true;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList list = (IList)Activator.CreateInstance(type);
				foreach (object e in (IList)value)
					list.Add(TryCopy(e, map, depth + 1, out object ce) ? ce : e);
				result = list;
				return true;
			}
			if (type.IsDefined(typeof(SerializableAttribute), false) && type.Assembly != typeof(object).Assembly)
			{
				object copy = NewInstance(type);
				CopyFields(value, copy, map, depth + 1);
				result = copy;
				return true;
			}
			return false;
		}

		internal static object NewInstance(Type type)
		{
			return type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
				? Activator.CreateInstance(type, true)
				: RuntimeHelpers.GetUninitializedObject(type);
		}
	}
}
