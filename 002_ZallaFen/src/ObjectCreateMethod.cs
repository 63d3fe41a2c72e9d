/*
 * Turns a constructor into a compiled delegate once, so CreateInstance can create objects
 * repeatedly without reflection calls.
 */
using System;
using System.Reflection.Emit;
using System.Reflection;

namespace ZallaFen
{
    public class ObjectCreateMethod
    {
        private delegate object MethodInvoker();

        private MethodInvoker methodHandler;

        /// <summary>
        /// The type needs a public parameterless constructor; otherwise GetConstructor returns null
        /// and CreateMethod fails.
        /// </summary>
        public ObjectCreateMethod(Type type)
        {
            this.CreateMethod(type.GetConstructor(Type.EmptyTypes));
        }

        public ObjectCreateMethod(ConstructorInfo target)
        {
            this.CreateMethod(target);
        }

        private void CreateMethod(ConstructorInfo target)
        {
            // The emitted code calls the constructor with newobj, passes the new object through a
            // local and returns it as object.
            DynamicMethod dynamic = new DynamicMethod(string.Empty, typeof(object), new Type[0], target.DeclaringType);
            ILGenerator il = dynamic.GetILGenerator();

            il.DeclareLocal(target.DeclaringType);
            il.Emit(OpCodes.Newobj, target);
            il.Emit(OpCodes.Stloc_0);
            il.Emit(OpCodes.Ldloc_0);
            il.Emit(OpCodes.Ret);

            methodHandler = (MethodInvoker)dynamic.CreateDelegate(typeof(MethodInvoker));
        }

        public object CreateInstance()
        {
            return methodHandler();
        }
    }
}
