/*
 * Creates loggers by reflection, calling the given type's parameterless constructor and casting
 * the result to ILogger; the file and type-name shortcuts both go through GetLogger(Type).
 */
using System;

namespace ZNetCS.Utilities.IO.Logging
{
    public static class LogManager
    {
        public static ILogger GetFileLogger()
        {
            return GetLogger(typeof (FileLogger));
        }

        public static ILogger GetLogger(Type type)
        {
            return (ILogger)Activator.CreateInstance(type);
        }

        public static ILogger GetLogger(string typeName)
        {
            return GetLogger(Type.GetType(typeName));
        }
    }
}
