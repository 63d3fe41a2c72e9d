/*
 * Wraps one object and answers questions about its runtime type. Every member calls
 * m_object.GetType() anew, so wrapping a Type instance describes the runtime Type class rather
 * than the type it names. The member lists come from GetConstructors, GetMembers and similar calls
 * with fixed binding flags. Get, Set and the InvokeMember overloads read, write or call members by
 * name, and InvokeMethod finds a public method by partial name and calls it with generated
 * arguments. With a null object, every member throws NullReferenceException except TypeHandle,
 * which catches it.
 */
using System;
using System.Reflection;
using System.Globalization;

namespace ZallaFen.Reflection
{
    public class ReflectionHelper
    {
        private Object m_object;

        public ReflectionHelper(Object obj)
        {
            m_object = obj;
        }

        /// <summary>
        /// Any failure from GetType or TypeHandle, including a null m_object, is swallowed and
        /// yields the default handle instead.
        /// </summary>
        public RuntimeTypeHandle TypeHandle
        {
            get
            {
                RuntimeTypeHandle ret = new RuntimeTypeHandle();

                try
                {
                    ret = m_object.GetType().TypeHandle;
                }
                catch (NotSupportedException exc)
                {
                }
                catch (Exception exc)
                {
                }

                return ret;
            }
        }

        public Type Type { get { return m_object.GetType(); } }
        public string NameSpace { get { return m_object.GetType().Namespace; } }
        public Assembly Assembly { get { return m_object.GetType().Assembly; } }
        public Module Module { get { return m_object.GetType().Module; } }
        public TypeAttributes Attribute { get { return m_object.GetType().Attributes; } }
        public bool IsCOMObject { get { return m_object.GetType().IsCOMObject; } }
        public bool IsAbstract { get { return m_object.GetType().IsAbstract; } }
        public bool IsAnsiClass { get { return m_object.GetType().IsAnsiClass; } }
        public bool IsArray { get { return m_object.GetType().IsArray; } }
        public bool IsAutoClass { get { return m_object.GetType().IsAutoClass; } }
        public bool IsByRef { get { return m_object.GetType().IsByRef; } }
        public bool IsClass { get { return m_object.GetType().IsClass; } }
        public bool IsEnum { get { return m_object.GetType().IsEnum; } }
        public bool IsGenericType { get { return m_object.GetType().IsGenericType; } }
        public bool IsCOMImported { get { return m_object.GetType().IsImport; } }
        public bool IsInterface { get { return m_object.GetType().IsInterface; } }
        public bool IsMarshalByRef { get { return m_object.GetType().IsMarshalByRef; } }
        public bool IsNotPublic { get { return m_object.GetType().IsNotPublic; } }
        public bool IsPublic { get { return m_object.GetType().IsPublic; } }
        public bool IsSealed { get { return m_object.GetType().IsSealed; } }
        public bool IsPointer { get { return m_object.GetType().IsPointer; } }
        public Type ReflectedType { get { return m_object.GetType().ReflectedType; } }
		
				/// <summary>
				/// Setting Static also returns the type initializer, alongside the public and
				/// non-public instance constructors.
				/// </summary>
				public ConstructorInfo[] ConstructorInfos
        {
            get
            {
                return m_object.GetType().GetConstructors
                  (BindingFlags.Static |
                   BindingFlags.Instance |
                   BindingFlags.NonPublic |
                   BindingFlags.Public);
            }
        }

        /// <summary>
        /// Returns public instance and static members, inherited public ones included, because
        /// DeclaredOnly is not set.
        /// </summary>
        public MemberInfo[] PublicMemberInfos
        {
            get
            {
                return m_object.GetType().GetMembers
                  (BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
            }
        }

        /// <summary>
        /// Unlike the other Private lists, Static is not set here, so only non-public instance
        /// members come back. Private members declared in base classes are not returned by
        /// GetMembers.
        /// </summary>
        public MemberInfo[] PrivateMemberInfos
        {
            get
            {
                return m_object.GetType().GetMembers
                  (BindingFlags.NonPublic | BindingFlags.Instance);
            }
        }

        public MethodInfo[] PublicMethodInfos
        {
            get
            {
                return m_object.GetType().GetMethods
                  (BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
            }
        }

        public MethodInfo[] PrivateMethodInfos
        {
            get
            {
                return m_object.GetType().GetMethods
                  (BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static);
            }
        }

        public PropertyInfo[] PublicPropertyInfos
        {
            get
            {
                return m_object.GetType().GetProperties
                  (BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
            }
        }

        public PropertyInfo[] PrivatePropertyInfos
        {
            get
            {
                return m_object.GetType().GetProperties
                  (BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static);
            }
        }

        public FieldInfo[] PublicFieldInfos
        {
            get
            {
                return m_object.GetType().GetFields
                  (BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
            }
        }

        public FieldInfo[] PrivateFieldInfos
        {
            get
            {
                return m_object.GetType().GetFields
                  (BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static);
            }
        }

        /// <summary>
        /// Events are listed for instances only, in both the public and the non-public variant.
        /// </summary>
        public EventInfo[] PublicEventInfos
        {
            get
            {
                return m_object.GetType().GetEvents
                  (BindingFlags.Public | BindingFlags.Instance);
            }
        }

        public EventInfo[] PrivateEventInfos
        {
            get
            {
                return m_object.GetType().GetEvents
                  (BindingFlags.NonPublic | BindingFlags.Instance);
            }
        }

        public Type[] Interfaces
        {
            get
            {
                return m_object.GetType().GetInterfaces();
            }
        }

        /// <summary>
        /// GetProperty matches public properties by exact, case-sensitive name. An unknown name
        /// leaves info null, and GetValue then throws NullReferenceException. The null index fits
        /// only non-indexed properties.
        /// </summary>
        public object Get(string propertyName)
        {
            PropertyInfo info = m_object.GetType().GetProperty(propertyName);
            return info.GetValue(m_object, null);
        }

        /// <summary>
        /// Uses the same lookup as Get. The value must be assignable to the property type, or
        /// SetValue throws.
        /// </summary>
        public void Set(string propertyName, object value)
        {
            PropertyInfo info = m_object.GetType().GetProperty(propertyName);
            info.SetValue(m_object, value, null);
        }

        /// <summary>
        /// Only the member lookup uses the wrapped object's type. target is the instance the member
        /// runs on; it may be a different object, or null for static members. A null binder selects
        /// the default binder.
        /// </summary>
        public object InvokeMember(string name, BindingFlags flags, object target, object[] args)
        {
            return m_object.GetType().InvokeMember(name, flags, null, target, args);
        }

        public object InvokeMember(string name, BindingFlags flags, object target, object[] args, CultureInfo culture)
        {
            return m_object.GetType().InvokeMember(name, flags, null, target, args, culture);
        }

        public object InvokeMember(string name, BindingFlags flags, object target, object[] args, CultureInfo culture, ParameterModifier[] pMod, string[] namedParameters)
        {
            // The library overload takes the modifiers before the culture, so the arguments are
            // reordered here relative to this method's own signature.
            return m_object.GetType().InvokeMember(name, flags, null, target, args, pMod, culture, namedParameters);
        }

        /// <summary>
        /// Returns true when a value of type t can be stored in a variable of the wrapped object's
        /// runtime type. For example, a wrapped string with t = typeof(string) gives true.
        /// </summary>
        public bool IsAssignableFrom(Type t)
        {
            return m_object.GetType().IsAssignableFrom(t);
        }

		/// <summary>
		/// Adds a leading "_" unless one is present, then looks for a public method whose
		/// lower-cased name contains the lower-cased pattern. For example, "Click" becomes "_click"
		/// and matches "btnOk_Click". GetMethods() returns public instance and static methods in no
		/// guaranteed order, so with several matches the one chosen is not fixed. Returns null when
		/// nothing matches.
		/// </summary>
		public object InvokeMethod(string methodName)
        {
            object ret = null;

            string sMethod = methodName;
            if (!sMethod.StartsWith("_"))
            {
                sMethod = "_" + methodName;
            }

            foreach (MethodInfo info in m_object.GetType().GetMethods())
            {
                if (info.Name.ToLower().Contains(sMethod.ToLower()))
                {
                    ParameterInfo[] infoParameters = info.GetParameters();
                    Object[] paraObject = new Object[infoParameters.Length];
                    int iparaStep = 0;
                    foreach (ParameterInfo infopara in infoParameters)
                    {
                        // EventHandler and EventArgs parameters get null; every other parameter gets its Type
                        // object as the argument value, which fails unless the parameter accepts a
                        // Type.
                        if (infopara.ParameterType.Name == "EventHandler" || typeof(EventArgs).IsAssignableFrom(infopara.ParameterType))
                        {
                            paraObject[iparaStep] = null;
                        }
                        else
                        {
                            paraObject[iparaStep] = infopara.ParameterType;
                        }
                       

                        iparaStep += 1;
                    }

                    // Only the first match is invoked; break ends the search.
                    ret = InvokeMethod(info, m_object, paraObject);
                    break;
                }
            }

            return ret;
        }

        /// <summary>
        /// A parameterless method is invoked with null arguments, any other with Parameters. Invoke
        /// already returns null for void methods, so ret stays null for them. Any exception,
        /// including one from a wrong argument type, is swallowed and also yields null, so a
        /// failure looks the same as a void or null result.
        /// </summary>
        private object InvokeMethod(MethodInfo info, object o, object[] Parameters)
        {

            object ret = null;

            try
            {
                if (info.GetParameters().Length == 0)
                {
                    if (info.ReturnType.FullName == "System.Void")
                    {
                        info.Invoke(o, null);
                    }
                    else
                    {
                        ret = info.Invoke(o, null);
                    }
                }
                else
                {
                    if (info.ReturnType.FullName == "System.Void")
                    {
                        info.Invoke(o, Parameters);
                    }
                    else
                    {
                        ret = info.Invoke(o, Parameters);
                    }
                }
            }
            catch (Exception ex)
            {

            }

            return ret;
        }

    }
}
