/*
 * Turns a constructor into a cached delegate built from emitted IL. After this one-time cost,
 * CreateInstance calls the constructor directly instead of going through reflection on every call.
 */
using System;
using System.Reflection;
using System.Reflection.Emit;

namespace ZallaFen
{
    public class ObjectCreateMethod
    {
        private delegate object MethodInvoker();
        private MethodInvoker methodHandler;

        /// <summary>
        /// Instantiate ab class with using Default Constructor.
        /// </summary>
        public ObjectCreateMethod(Type type)
        {
            // Needs a public parameterless constructor. Without one, GetConstructor returns null
            // and CreateMethod throws NullReferenceException.
            CreateMethod(type.GetConstructor(Type.EmptyTypes));
        }

        /// <summary>
        /// Constructor of ObjectCreateMethod
        /// </summary>
        public ObjectCreateMethod(ConstructorInfo target)
        {
            CreateMethod(target);
        }

        /// <summary>
        /// Emits newobj, a store to a local and a reload of it, then ret. Making the declaring type
        /// the owner gives the method access to that type's non-public constructors. No arguments
        /// are pushed, so target must take no parameters.
        /// </summary>
        private void CreateMethod(ConstructorInfo target)
        {
            DynamicMethod dynamic = new DynamicMethod(String.Empty, typeof(object), new Type[0], target.DeclaringType);
            ILGenerator il = dynamic.GetILGenerator();
            il.DeclareLocal(target.DeclaringType);
            il.Emit(OpCodes.Newobj, target);
            il.Emit(OpCodes.Stloc_0);
            il.Emit(OpCodes.Ldloc_0);
            il.Emit(OpCodes.Ret);
            methodHandler = (MethodInvoker)dynamic.CreateDelegate(typeof(MethodInvoker));
        }

        /// <summary>
        /// Create an object instance
        /// </summary>
        public object CreateInstance()
        {
            return methodHandler();
        }
    }
}
