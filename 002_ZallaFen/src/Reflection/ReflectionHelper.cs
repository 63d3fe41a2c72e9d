/*
 * Wraps one object and exposes reflection over its runtime type: type flags, member lists split
 * into public and non-public sets, property get and set by name, member invocation and a loose
 * name-based method call. The type is read lazily from the wrapped object and cached, so every
 * property goes through Type, and a null object fails on first use. BuildList reads a component's
 * private event list by walking its internal linked list of entries through private fields. Static
 * helpers list the Form and enum types found in an assembly.
 */
namespace ZallaFen.Reflection
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Data;
    using System.Reflection;
    using System.ComponentModel;
    using System.Globalization;

    public class ReflectionHelper
    {
        #region Private variables

        /// <summary>
        /// Every instance member acts on this object. It is set once by the constructor and never
        /// replaced, which is what keeps the cached m_Type valid.
        /// </summary>
        private object m_object = null;
        /// <summary>
        /// Filled on the first Type access and null until then.
        /// </summary>
        private Type m_Type = null;

        #endregion

        #region Constructor

        /// <summary>
        /// Accepts null without checking; the error only appears when Type is first read.
        /// </summary>
        public ReflectionHelper(object obj)
        {
            this.m_object = obj;
        }

        #endregion

        #region Properties

        public global::System.RuntimeTypeHandle TypeHandle
        {
            get
            {
                // Starts as a default handle, so the getter returns an empty handle instead of
                // throwing when Type fails. For example, a null wrapped object throws
                // NullReferenceException, which the general handler catches.
                global::System.RuntimeTypeHandle internalTypeHandle = new global::System.RuntimeTypeHandle();
                try
                {
                    internalTypeHandle = Type.TypeHandle;
                }
                catch (NotSupportedException) { }
                catch (Exception) { }

                return internalTypeHandle;
            }
        }

        public global::System.Type Type
        {
            get
            {
                // The cache is read-once: since m_object never changes, the stored type stays
                // correct for the life of the wrapper.
                if (this.m_Type == null)
                {
                    m_Type = m_object.GetType();
                }
                return this.m_Type;
            }
        }

        public string NameSpace
        {
            // Null for types declared outside any namespace.
            get { return this.Type.Namespace; }
        }

        public Assembly Assembly
        {
            get { return this.Type.Assembly; }
        }

        public System.Reflection.Module Module
        {
            get { return this.Type.Module; }
        }

        public System.Reflection.TypeAttributes Attribute
        {
            get { return this.Type.Attributes; }
        }

        public bool IsCOMObject
        {
            get { return this.Type.IsCOMObject; }
        }

        public bool IsAbstract
        {
            get { return this.Type.IsAbstract; }
        }

        public bool IsAnsiClass
        {
            get { return this.Type.IsAnsiClass; }
        }

        public bool IsArray
        {
            get { return this.Type.IsArray; }
        }

        public bool IsAutoClass
        {
            get { return this.Type.IsAutoClass; }
        }

        public bool IsByRef
        {
            get { return this.Type.IsByRef; }
        }

        public bool IsClass
        {
            get { return this.Type.IsClass; }
        }

        public bool IsEnum
        {
            get { return this.Type.IsEnum; }
        }

        public bool IsGenericType
        {
            get
            {
                return this.Type.IsGenericType;
            }
        }

        public bool IsCOMImported
        {
            // Reports whether the type carries ComImportAttribute.
            get { return this.Type.IsImport; }
        }

        public bool IsInterface
        {
            get { return this.Type.IsInterface; }
        }

        public bool IsMarshalByRef
        {
            get { return this.Type.IsMarshalByRef; }
        }

        public bool IsNotPublic
        {
            get { return this.Type.IsNotPublic; }
        }

        public bool IsPublic
        {
            get { return this.Type.IsPublic; }
        }

        public bool IsSealed
        {
            get { return this.Type.IsSealed; }
        }

        public bool IsPointer
        {
            get { return this.Type.IsPointer; }
        }

        public Type ReflectedType
        {
            // For a nested type this is the enclosing class; for a top-level type it is null.
            get { return this.Type.ReflectedType; }
        }

        public System.Reflection.ConstructorInfo[] ConstructorInfos
        {
            get
            {
                // All four flags together return every declared constructor, including a static
                // type initializer if the type has one.
                return this.Type.GetConstructors(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
            }
        }

        /// <summary>
        /// Retrieves public Memberinfo
        /// </summary>
        public System.Reflection.MemberInfo[] PublicMemberInfos
        {
            get
            {
                // Includes inherited public instance members. Public static members of base
                // classes are left out because FlattenHierarchy is not passed.
                return this.Type.GetMembers(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Instance);
            }
        }

        /// <summary>
        /// Retrieves private memberinfos
        /// </summary>
        public System.Reflection.MemberInfo[] PrivateMemberInfos
        {
            get
            {
                // Only instance members are returned: unlike the non-public method, property and
                // field lists, Static is not passed here, so private static members do not appear.
                return this.Type.GetMembers(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            }
        }

        /// <summary>
        /// Retrieves public MethodInfos
        /// </summary>
        public System.Reflection.MethodInfo[] PublicMethodInfos
        {
            get { return this.Type.GetMethods(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public); }
        }

        /// <summary>
        /// Retrieves private MethodInfos
        /// </summary>
        public System.Reflection.MethodInfo[] PrivateMethodInfos
        {
            get
            {
                // Non-public covers private, protected and internal members. Private members of
                // base classes are not returned.
                return this.Type.GetMethods(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static);
            }
        }

        public System.Reflection.PropertyInfo[] PublicPropertyInfos
        {
            get
            {
                return this.Type.GetProperties(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
            }
        }

        public System.Reflection.PropertyInfo[] PrivatePropertyInfos
        {
            get
            {
                return this.Type.GetProperties(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static);
            }
        }

        public System.Reflection.FieldInfo[] PublicFieldInfos
        {
            get
            {
                return this.Type.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
            }
        }

        public System.Reflection.FieldInfo[] PrivateFieldInfos
        {
            get
            {
                return this.Type.GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static);
            }
        }

        public System.Reflection.EventInfo[] PublicEventInfos
        {
            get
            {
                // Both event lists pass Instance only, so static events appear in neither.
                return this.Type.GetEvents(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
            }
        }

        public System.Reflection.EventInfo[] PrivateEventInfos
        {
            get
            {
                return this.Type.GetEvents(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            }
        }

        public System.Type[] Interfaces
        {
            get
            {
                // Returns every interface the type implements, including those it inherits from
                // base types.
                return this.Type.GetInterfaces();
            }
        }

        /// <summary>
        /// builds the list 
        /// </summary>
        /// <returns>new dictionary containing referenced objects and attached delegates</returns>
        public Dictionary<object, Delegate[]> BuildList()
        {
            // Reads the non-public Events property through its getter get_Events. This only works
            // for objects whose type chain has such a property returning an EventHandlerList, such
            // as Component-derived types. For any other object GetEventsMethod is null and Invoke
            // throws NullReferenceException.
            Dictionary<object, Delegate[]> MyReferencedEventDictionary = new Dictionary<object, Delegate[]>();
            MethodInfo GetEventsMethod = m_object.GetType().GetMethod("get_Events", BindingFlags.NonPublic | BindingFlags.Instance);
            EventHandlerList MyControlEventHandlerList = (EventHandlerList)GetEventsMethod.Invoke(m_object, new object[] { });

            // EventHandlerList keeps its entries in a private singly linked list that starts at
            // the field head. Each entry holds key, handler and next, which are read by name, so
            // these strings must match the framework's private field names.
            FieldInfo MyListHeadFieldInfo = MyControlEventHandlerList.GetType().GetField("head", BindingFlags.NonPublic | BindingFlags.Instance);
            object MyListHeadEntry = MyListHeadFieldInfo.GetValue(MyControlEventHandlerList);
            if (MyListHeadEntry != null)
            {
                Type ListItemType = MyListHeadEntry.GetType();
                FieldInfo MyDelegateFieldInfo = ListItemType.GetField("handler", BindingFlags.NonPublic | BindingFlags.Instance);
                FieldInfo MyKeyFieldInfo = ListItemType.GetField("key", BindingFlags.NonPublic | BindingFlags.Instance);
                FieldInfo MyNextFieldInfo = ListItemType.GetField("next", BindingFlags.NonPublic | BindingFlags.Instance);
                // The walk adds to the same dictionary instance and returns it.
                MyReferencedEventDictionary = BuildListWalk(MyReferencedEventDictionary, MyListHeadEntry, MyDelegateFieldInfo, MyKeyFieldInfo, MyNextFieldInfo);
            }
            return MyReferencedEventDictionary;
        }

        /// <summary>
        /// Makes one recursive call per entry, so the recursion depth equals the list length.
        /// Entries with a null handler are skipped, but the entries after them are still visited.
        /// </summary>
        private Dictionary<object, Delegate[]> BuildListWalk(Dictionary<object, Delegate[]> dict, object entry, FieldInfo delegateFI, FieldInfo keyFI, FieldInfo nextFI)
        {
            if (entry != null)
            {
                Delegate handler = (Delegate)delegateFI.GetValue(entry);
                object key = keyFI.GetValue(entry);
                object next = nextFI.GetValue(entry);

                if (handler != null)
                {
                    // GetInvocationList splits a multicast delegate into its handlers: an event
                    // key with two subscribers maps to a two-element array.
                    Delegate[] AttachedDelegates = handler.GetInvocationList();
                    if (AttachedDelegates != null && AttachedDelegates.Length > 0)
                    {
                        // AddHandler merges delegates under an existing key, so each key occurs
                        // once in the list; a repeated key would make Add throw ArgumentException.
                        dict.Add(key, AttachedDelegates);
                    }
                }

                if (next != null)
                {
                    dict = BuildListWalk(dict, next, delegateFI, keyFI, nextFI);
                }
            }
            return dict;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Simpler implementation to Invoke-Method
        /// </summary>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        public object Get(string propertyName)
        {
            // GetProperty returns null for unknown or non-public names, and the chained GetValue
            // then throws NullReferenceException. Indexed properties fail here because no index is
            // supplied.
            return this.Type.GetProperty(propertyName).GetValue(this.m_object, null);
        }

        public void Set(string propertyName, object value)
        {
            // Throws unless the property is writable and the value can be assigned to its type.
            this.Type.GetProperty(propertyName).SetValue(this.m_object, value, null);
        }

        public object InvokeMember(string name, BindingFlags flags, object target, object[] args)
        {
            // With a null binder the default binder picks the overload from args. The target may
            // differ from the wrapped object, for example null for static members.
            return this.Type.InvokeMember(name, flags, null, target, args);
        }

        public object InvokeMember(string name, BindingFlags flags, object target, object[] args, System.Globalization.CultureInfo culture)
        {
            return this.Type.InvokeMember(name, flags, null, target, args, culture);
        }

        public object InvokeMember(string name, BindingFlags flags, object target, object[] args, System.Globalization.CultureInfo culture, System.Reflection.ParameterModifier[] pMod, string[] namedParameters)
        {
            // Culture is passed after the modifiers to match the parameter order of
            // Type.InvokeMember.
            return this.Type.InvokeMember(name, flags, null, target, args, pMod, culture, namedParameters);
        }

        /// <summary>
        /// Tests, wether the selected type ist assignable from the parameter type
        /// </summary>
        /// <param name="t">Supposable Type</param>
        /// <returns></returns>
        public bool IsAssignableFrom(Type t)
        {
            // True when a value of type t can be stored in a variable of the wrapped object's
            // type. If the wrapped object is a Form, typeof(MyForm) gives true, while the reverse
            // direction gives false.
            return this.Type.IsAssignableFrom(t);
        }

        /// <summary>
        /// method trys to invoke the desired method from the selected object
        /// </summary>
        /// <param name="methodName">the desired method-name (also contains a mask-method-name. This name can be swaped with a more suitable name)</param>
        /// <returns>Object</returns>
        public object InvokeMethod(string methodName)
        {
            object ret = null;

            string _methodName = methodName;
            // An underscore is prefixed unless one is present, so "Click" is searched as "_click".
            // Any public method whose lowercased name contains that text matches, such as
            // button1_Click.
            if (!_methodName.StartsWith("_")) _methodName = "_" + methodName;

            // GetMethods returns public methods only, in no guaranteed order, and the break means
            // the first match wins.
            foreach (MethodInfo mi in this.Type.GetMethods())
            {
                // ToLower uses the current culture, and the test is containment rather than
                // equality.
                if (mi.Name.ToLower().Contains(_methodName.ToLower()))
                {
                    ParameterInfo[] _params = mi.GetParameters();
                    object[] _parameters = new object[_params.Length];
                    int _cnt = 0;
                    foreach (ParameterInfo pi in _params)
                    {
                        // Event-style parameters, EventHandler or any EventArgs type, get null,
                        // and every other parameter gets its own Type object. For a typical
                        // handler (object sender, EventArgs e) this yields { typeof(object), null
                        // }.
                        if (pi.ParameterType.Name == "EventHandler" || typeof(EventArgs).IsAssignableFrom(pi.ParameterType))
                        {
                            _parameters[_cnt] = null;
                        }
                        else
                        {
                            _parameters[_cnt] = pi.ParameterType;
                        }
                        _cnt++;
                    }
                    //method found;
                    ret = InvokeMethod(mi, this.m_object, _parameters);
                    break;
                }
            }

            // Null when no method matched, and also when the matched method returns void or
            // throws.
            return ret;
        }

        private object InvokeMethod(MethodInfo info, object o, object[] Parameters)
        {
            object ret = null;
            try
            {
                // Parameterless methods are invoked with null arguments, and the Parameters array
                // is ignored for them.
                if (info.GetParameters().Length == 0)
                {
                    // A void method's Invoke result is null anyway, so this split only decides
                    // whether ret is assigned.
                    if (info.ReturnType.FullName == "System.Void")
                        info.Invoke(o, null);
                    else
                        ret = info.Invoke(o, null);
                }
                else
                {
                    if (info.ReturnType.FullName == "System.Void")
                        info.Invoke(o, Parameters);
                    else
                        ret = info.Invoke(o, Parameters);
                }

            }
            catch (Exception)
            {
            }
            // Exceptions from the invoked method (wrapped in TargetInvocationException) and
            // argument mismatches are all discarded, which leaves ret null.
            return ret;
        }

        /// <summary>
        /// Lists short type names, so forms with the same name in different namespaces appear
        /// twice. Abstract Form subclasses are included too, because only assignability is tested.
        /// </summary>
        public static List<string> GetAllFormsAsList(Assembly assembly)
        {
            List<string> result = new List<string>();
            Type tForm = typeof(System.Windows.Forms.Form);
            // GetTypes throws ReflectionTypeLoadException when some types cannot be loaded, and
            // nothing here catches it.
            foreach (var t in assembly.GetTypes())
            {
                if (tForm.IsAssignableFrom(t))
                {
                    result.Add(t.Name);
                }
            }
            return result;
        }

        public static System.Data.DataTable GetAllFormsAsTable(Assembly assembly)
        {
            System.Data.DataTable result = new System.Data.DataTable("Forms");
            // The table has a single string column, and each form becomes one row holding its
            // short type name.
            result.Columns.Add(new DataColumn("FormName", Type.GetType("System.String")));

            Type tForm = typeof(System.Windows.Forms.Form);
            foreach (var t in assembly.GetTypes())
            {
                if (tForm.IsAssignableFrom(t))
                {
                    result.Rows.Add(new Object[] { t.Name });
                }
            }
            return result;
        }

        public static List<string> GetAllEnumsAsList(Assembly assembly)
        {
            List<string> result = new List<string>();
            // Every enum type is assignable to System.Enum, so each enum the assembly declares is
            // listed by its short name, nested enums included, without their enclosing type.
            Type tEnum = typeof(System.Enum);
            foreach (var t in assembly.GetTypes())
            {
                if (tEnum.IsAssignableFrom(t))
                {
                    result.Add(t.Name);
                }
            }

            return result;
        }

        #endregion
    }
}
