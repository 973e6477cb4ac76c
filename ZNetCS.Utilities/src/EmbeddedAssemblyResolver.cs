/*
 * Answers the AppDomain ResourceResolve event from a table of resource names, each mapped to an
 * assembly definition that is loaded lazily and only once. Register must be called first to hook
 * the event. On each event the handler builds the table once, looks up the requested name, and
 * checks the call stack for a frame from this assembly. Only then does it load and return the
 * assembly; otherwise it returns null.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Threading;

internal static class EmbeddedAssemblyResolver
{
    #region Fields

    private static readonly Assembly CurrentAssembly;

    /// <summary>
    /// Volatile so the double-checked null test in buildResolveMap sees either null or the fully
    /// filled dictionary, which is assigned only after the loop ends.
    /// </summary>
    private static volatile Dictionary<string, LazyAssembly> Map;

    #endregion Fields

    #region Constructors

    static EmbeddedAssemblyResolver()
    {
        CurrentAssembly = typeof(EmbeddedAssemblyResolver).Assembly;
    }

    #endregion Constructors

    #region Methods

    internal static void Register()
    {
        AppDomain.CurrentDomain.ResourceResolve += onResourceResolveEvent;
    }

    private static Assembly onResourceResolveEvent(object sender, ResolveEventArgs e)
    {
        buildResolveMap();
        LazyAssembly item;
        // Names not in the table return null, so other handlers or the runtime may still resolve
        // them.
        if (!Map.TryGetValue(e.Name, out item))
        {
            return null;
        }
        if (!isCallerInternalAssembly())
        {
            // Somebody out there is trying to resolve to a resource stream. Let's check and see if they're
            // supposed to see this resource.
            return null;
        }
        return item.Load();
    }

    private static void buildResolveMap()
    {
        if (Map == null)
        {
            // The map is built under a lock, and the second null test stops two racing threads
            // from both building it.
            Monitor.Enter(CurrentAssembly);
            try
            {
                if (Map == null)
                {
                    string res = ResourceText.hh(1451508276);
                    // Components split on ':' and then on '|'; for example "A|x|y" maps keys x and
                    // y to one shared LazyAssembly for definition A.
                    var components = res.Split(new[] { ':' });
                    var map = new Dictionary<string, LazyAssembly>(3, StringComparer.Ordinal);
                    for (int i = 0; i < components.Length; i++)
                    {
                        string component = components[i];
                        string[] parts = component.Split(new[] { '|' });
                        var segment = new LazyAssembly(parts[0]);
                        for (int j = 1; j != parts.Length; j++)
                        {
                            string key = parts[j];
                            // Dictionary.Add throws on a duplicate key, and the exception escapes
                            // from the event handler.
                            map.Add(key, segment);
                        }
                    }
                    Map = map;
                }
            }
            finally
            {
                Monitor.Exit(CurrentAssembly);
            }
        }
    }

    private static bool isCallerInternalAssembly()
    {
        try
        {
            var trace = new StackTrace();
            StackFrame[] frames = trace.GetFrames();
            const int startIndex = 2; // Frames[0] = us; Frames[1] = Caller of us.
            for (int i = startIndex; i < frames.Length; i++)
            {
                if (frames[i].GetMethod().Module.Assembly == CurrentAssembly)
                {
                    return true;
                }
            }
            return false;
        }
        catch
        {
            // If the stack cannot be walked, the caller is treated as internal and the load goes
            // ahead.
            return true;
        }
    }

    #endregion Methods

    #region Nested type: LazyAssembly

    private sealed class LazyAssembly
    {
        #region Fields

        private readonly string assemblyDefinition;

        private volatile Assembly reflectedAssembly;

        #endregion Fields

        #region Constructors

        internal LazyAssembly(string assemblyDefinition)
        {
            this.assemblyDefinition = assemblyDefinition;
        }

        #endregion Constructors

        #region Methods

        internal Assembly Load()
        {
            if (reflectedAssembly == null)
            {
                Monitor.Enter(this);
                try
                {
                    if (reflectedAssembly == null)
                    {
                        // If Assembly.Load throws, the field stays null, so a later call tries the
                        // load again.
                        reflectedAssembly = Assembly.Load(assemblyDefinition);
                    }
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            return reflectedAssembly;
        }

        #endregion Methods
    }

    #endregion Nested type: LazyAssembly
}
