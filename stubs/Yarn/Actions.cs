// Stand-in for Yarn Spinner's command and function registration (Yarn Spinner, not available here).
using System;
using System.Collections.Generic;

namespace Yarn.Unity
{
    public enum RegistrationType
    {
        Compilation,
        Runtime
    }

    public interface IActionRegistration
    {
        void AddCommandHandler(string commandName, Delegate handler);
        void AddFunction(string name, Delegate implementation);
        void RegisterFunctionDeclaration(string name, Type returnType, Type[] parameterTypes);
    }

    public static class ActionRegistrationExtensions
    {
        /// <summary>
        /// The typed overloads here stop at two parameters. Yarn Spinner offers more, so a handler
        /// with more parameters must use the interface's Delegate form.
        /// </summary>
        public static void AddCommandHandler(this IActionRegistration registration, string commandName, Action handler)
            => registration.AddCommandHandler(commandName, (Delegate)handler);

        public static void AddCommandHandler<T1>(this IActionRegistration registration, string commandName, Action<T1> handler)
            => registration.AddCommandHandler(commandName, (Delegate)handler);

        public static void AddCommandHandler<T1, T2>(this IActionRegistration registration, string commandName, Action<T1, T2> handler)
            => registration.AddCommandHandler(commandName, (Delegate)handler);

        public static void AddFunction<TResult>(this IActionRegistration registration, string name, Func<TResult> implementation)
            => registration.AddFunction(name, (Delegate)implementation);

        public static void AddFunction<T1, TResult>(this IActionRegistration registration, string name, Func<T1, TResult> implementation)
            => registration.AddFunction(name, (Delegate)implementation);

        public static void AddFunction<T1, T2, TResult>(this IActionRegistration registration, string name, Func<T1, T2, TResult> implementation)
            => registration.AddFunction(name, (Delegate)implementation);
    }

    // The generated ActionRegistration adds its method here before the first scene; each DialogueRunner applies them to itself.
    public static class Actions
    {
        internal static readonly List<Action<IActionRegistration, RegistrationType>> registrationMethods = new List<Action<IActionRegistration, RegistrationType>>();

        public static void AddRegistrationMethod(Action<IActionRegistration, RegistrationType> registerActions)
        {
            if (!registrationMethods.Contains(registerActions))
            {
                registrationMethods.Add(registerActions);
            }
        }
    }
}
