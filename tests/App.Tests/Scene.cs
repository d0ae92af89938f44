using System;
using System.IO;
using StandIn;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace App.Tests
{
    /// <summary>Each test starts from a fresh prefs folder and a fresh scene.</summary>
    public abstract class SceneTest : IDisposable
    {
        protected SceneTest()
        {
            Host.DataPath = Path.Combine(Path.GetTempPath(), "app-tests", Guid.NewGuid().ToString("N"));
            Host.CameraPicture = null;
            Host.OpenedUrls.Clear();
            Host.Log.Clear();
            Host.Exceptions.Clear();
            Host.Echo = false;
        }

        /// <summary>Loads a scene that holds one object carrying T, and returns T.</summary>
        protected static T Load<T>(params Type[] more) where T : Component
        {
            T result = null;
            Host.Load(() => result = (T)new GameObject(typeof(T).Name, more).AddComponent(typeof(T)));
            return result;
        }

        public virtual void Dispose()
        {
            try { Directory.Delete(Host.DataPath, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
        }
    }
}
