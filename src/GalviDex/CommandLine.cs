using System;
using System.Collections.Generic;

namespace GalviDex
{
/// <summary>
/// Utility functions for processing the command line at startup
/// </summary>
public static class CommandLine
{
    /// <summary>
    /// Get all the command line arguments passed to the game.
    /// The first element is the executable itself.
    /// </summary>
    private static string[] GetArgs()
    {
        return Environment.GetCommandLineArgs();
    }

    /// <summary>
    /// Check if a flag was passed in.
    /// Case-insensitive.
    /// </summary>
    /// <param name="argname">The flag argument's name.</param>
    /// <returns>True if the flag was passed.</returns>
    public static bool HasArg(string argname)
    {
        // Matching compares whole arguments after lowercasing; the executable path at index 0
        // takes part as well.
        argname = argname.ToLower();
        string[] all = GetArgs();
        // Defensive null check so that no arguments gives false instead of throwing.
        if (all == null) return false;
        foreach (string s in all)
        {
            if (s.ToLower() == argname) return true;
        }
        return false;
    }

    /// <summary>
    /// Get the value of a string argument.
    /// Case-insensitive.
    /// </summary>
    /// <param name="argname">The flag argument's name.</param>
    /// <param name="def">Value returned if flag is not present.</param>
    /// <returns>The flag value.</returns>
    public static string GetArg(string argname, string def = "")
    {
        argname = argname.ToLower();
        string[] all = GetArgs();
        if (all == null) return def;
        for (int i = 0; i < all.Length; ++i)
        {
            // A flag given as the last argument has no value and is skipped, so the default is
            // returned.
            if (all[i].ToLower() == argname && i < all.Length - 1)
            {
                // Only the first occurrence is returned; use GetAllArgs for repeated flags.
                return all[i+1];
            }
        }
        return def;
    }

    /// <summary>
    /// Get the integer value of an argument.
    /// Returns default value if it fails to parse the string.
    /// </summary>
    /// <param name="argname">The flag argument's name.</param>
    /// <param name="def">Value returned if flag is not present.</param>
    /// <returns>The flag value.</returns>
    public static int GetArgInt(string argname, int def = 0)
    {
        int cur = def;
        // The default is round-tripped through a string, so it is returned both when the flag is
        // absent and when the value fails to parse.
        if (int.TryParse(GetArg(argname, def.ToString()), out cur))
        {
            return cur;
        }
        return def;
    }

    /// <summary>
    /// Get all values associated with string arguments.
    /// Enumerates from first one to last one.
    /// </summary>
    /// <param name="argname">The flag argument's name.</param>
    /// <returns>The flag values.</returns>
    public static IEnumerable<string> GetAllArgs(string argname)
    {
        argname = argname.ToLower();
        string[] all = GetArgs();
        if (all == null) yield break;
        for (int i = 0; i < all.Length; ++i)
        {
            // Each occurrence contributes its following argument, even if that argument is itself
            // another flag.
            if (all[i].ToLower() == argname && i < all.Length - 1)
            {
                yield return all[i+1];
            }
        }
    }

    /// <summary>
    /// Get all values associated with string arguments (as an Enum).
    /// Enumerates from first one to last one.
    /// Will throw if type is not an enum or if any argument value does not match enum.
    /// </summary>
    /// <param name="argname">The flag argument's name.</param>
    /// <returns>The flag values.</returns>
    public static IEnumerable<T> GetAllEnumArgs<T>(string argname) where T: struct, IConvertible
    {
        // The constraint cannot express "enum", so this is checked at run time. Because this is an
        // iterator, the throw happens on the first enumeration, not at the call.
        if (!typeof(T).IsEnum)
        {
            throw new ArgumentException("T must be an enum");
        }
        Array vals = Enum.GetValues(typeof(T));
        foreach (string argVal in GetAllArgs(argname))
        {
            string lowerValue = argVal.ToLower();
            bool found = false;
            foreach (object enumValue in vals)
            {
                // Names are compared case-insensitively against enum names; numeric strings never
                // match.
                if (enumValue.ToString().ToLower() == lowerValue)
                {
                    found = true;
                    yield return (T)enumValue;
                    break;
                }
            }
            if (!found)
            {
                // One unmatched value stops the enumeration after the earlier matches have already
                // been yielded.
                throw new Exception(string.Format("Cannot convert {0} to {1}", argVal, typeof(T)));
            }
        }
    }
}
}
