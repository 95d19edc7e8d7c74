using System;
using System.IO;
using System.Reflection;
using System.Runtime.Loader;

/// <summary>
/// Runs a test's body as a new run of the game: the game, the start and the tests load anew, so
/// the scripts' statics start as they do when the app starts, and the saved preferences are new.
/// The body must capture nothing.
/// </summary>
class NewRun : AssemblyLoadContext
{
    protected override Assembly Load(AssemblyName name)
    {
        string path = Path.Combine(AppContext.BaseDirectory, name.Name + ".dll");
        return name.Name is "ParkingGame" or "Start" or "Tests" ? LoadFromAssemblyPath(path) : null;
    }

    public static void Of(Action body)
    {
        var run = new NewRun();
        string prefs = Path.GetTempFileName();
        run.LoadFromAssemblyName(new AssemblyName("ParkingGame")).GetType("UnityEngine.PlayerPrefs").GetField("path").SetValue(null, prefs);
        Type type = run.LoadFromAssemblyName(new AssemblyName("Tests")).GetType(body.Method.DeclaringType.FullName);
        try
        {
            type.GetMethod(body.Method.Name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static)
                .Invoke(Activator.CreateInstance(type, true), BindingFlags.DoNotWrapExceptions, null, null, null);
        }
        finally
        {
            File.Delete(prefs);
        }
    }
}
