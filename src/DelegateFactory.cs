/*
 * Turns a Lua function into a delegate of any delegate type. Each call emits a small dynamic
 * method whose first parameter is a LuaDelegate, and the delegate is closed over that LuaDelegate.
 * Invoking the delegate packs its arguments into an object array and hands them to Call, which
 * runs the Lua function with the bound self table first, if there is one, and returns the first
 * Lua result.
 */
using System;
using System.Reflection;
using System.Reflection.Emit;
using LuaInterface;

/// <summary>
/// Builds delegates of the bound delegate types from Lua functions. The delegate's Target is a
/// LuaDelegate holding the function (and the table bound as self), so bindings can find and
/// remove it again.
/// </summary>
public static class DelegateFactory
{
    public static Delegate CreateDelegate(Type t, LuaFunction func)
    {
        return CreateDelegate(t, func, null);
    }

    public static Delegate CreateDelegate(Type t, LuaFunction func, LuaTable self)
    {
        // A null function gives a null delegate, not a wrapper around nothing.
        if (func == null)
        {
            return null;
        }
        // The target type's Invoke signature shapes the emitted method: for a delegate taking
        // (GameObject, int), types becomes [LuaDelegate, GameObject, Int32].
        MethodInfo invoke = t.GetMethod("Invoke");
        ParameterInfo[] parameters = invoke.GetParameters();
        Type[] types = new Type[parameters.Length + 1];
        types[0] = typeof(LuaDelegate);
        for (int i = 0; i < parameters.Length; ++i)
        {
            types[i + 1] = parameters[i].ParameterType;
        }

        // (LuaDelegate target, args...) => Call(target, new object[] { args... })
        DynamicMethod method = new DynamicMethod("LuaDelegate_" + t.Name, invoke.ReturnType, types, typeof(LuaDelegate).Module, true);
        // The DynamicMethod skips visibility checks, so this IL can call the private Call. Arg 0,
        // the LuaDelegate, goes first, then an object[] sized to the parameter count.
        ILGenerator il = method.GetILGenerator();
        il.Emit(OpCodes.Ldarg_0);
        il.Emit(OpCodes.Ldc_I4, parameters.Length);
        il.Emit(OpCodes.Newarr, typeof(object));
        for (int i = 0; i < parameters.Length; ++i)
        {
            il.Emit(OpCodes.Dup);
            il.Emit(OpCodes.Ldc_I4, i);
            il.Emit(OpCodes.Ldarg, i + 1);
            // Value types are boxed to fit the object array; in the (GameObject, int) case only
            // the int is boxed.
            if (types[i + 1].IsValueType)
            {
                il.Emit(OpCodes.Box, types[i + 1]);
            }
            il.Emit(OpCodes.Stelem_Ref);
        }
        il.Emit(OpCodes.Call, typeof(DelegateFactory).GetMethod("Call", BindingFlags.NonPublic | BindingFlags.Static));
        // Call always returns object. A void delegate drops it; any other converts it with
        // Unbox_Any, which unboxes value types and casts reference types.
        if (invoke.ReturnType == typeof(void))
        {
            il.Emit(OpCodes.Pop);
        }
        else
        {
            il.Emit(OpCodes.Unbox_Any, invoke.ReturnType);
        }
        il.Emit(OpCodes.Ret);
        return method.CreateDelegate(t, self == null ? new LuaDelegate(func) : new LuaDelegate(func, self));
    }

    static object Call(LuaDelegate target, object[] args)
    {
        object[] results;
        // With self, the arguments [a, b] become [self, a, b], so a Lua function written with
        // colon syntax receives self first.
        if (target.self == null)
        {
            results = target.func.Call(args);
        }
        else
        {
            object[] withSelf = new object[args.Length + 1];
            withSelf[0] = target.self;
            args.CopyTo(withSelf, 1);
            results = target.func.Call(withSelf);
        }
        // Only the first Lua return value is kept; a function that returns nothing gives null.
        return results.Length > 0 ? results[0] : null;
    }
}
