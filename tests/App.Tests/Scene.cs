using System;
using System.IO;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.Extensions.DependencyInjection;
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
            Host.SetOrientation(DeviceOrientation.Unknown);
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

    /// <summary>The app against the server stand-in, started in-process on a free loopback port,
    /// with the scene the example builds.</summary>
    public abstract class AppTest : SceneTest
    {
        protected readonly WebApplication server;
        protected readonly string url;
        protected AccountPhotoPage page;
        protected connectNode node;

        protected AppTest()
        {
            server = ServerApp.Create("http://127.0.0.1:0");
            server.StartAsync().Wait();
            url = server.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.First();
            SceneBuilder.ServerUrl = url;
        }

        /// <summary>Loads the scene and lets the start run.</summary>
        protected void StartApp(float seconds = 10)
        {
            Host.Load(SceneBuilder.Build);
            Host.Wait(seconds);
            Refresh();
        }

        /// <summary>The scripts of the current scene (a reload makes new ones).</summary>
        protected void Refresh()
        {
            page = Host.FindComponent<AccountPhotoPage>();
            node = Host.FindComponent<connectNode>();
        }

        /// <summary>The login page's fields and LOG IN button.</summary>
        protected void LogIn(string email, string password)
        {
            page.showContent(connectNode.ID_LOGIN);
            Host.Wait(2);
            Host.TypeText(page.loginUser, email);
            Host.TypeText(page.loginPw, password);
            node.loginF();
            Host.Wait(3);
        }

        protected Store Store => server.Services.GetRequiredService<Store>();

        protected static string TextOf(string path) => Host.Find(path).GetComponent<UnityEngine.UI.Text>().text;

        public override void Dispose()
        {
            server.StopAsync().Wait();
            base.Dispose();
        }
    }
}
