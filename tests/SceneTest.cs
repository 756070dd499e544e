using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a clean state: saved data in a new folder, services signed out, and the
/// main menu scene loaded as the example loads it, with input accepted.
/// </summary>
public abstract class SceneTest : IDisposable
{
    protected Scene scene;
    protected readonly StringWriter output = new StringWriter();
    private readonly TextWriter console = Console.Out;
    protected readonly string dataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

    protected SceneTest()
    {
        Host.Reset();
        Application.persistentDataPath = dataPath;
        PlayGameServices.signOut();
        SocialNetworking.FacebookLogout();
        SocialNetworking.TwitterLogout();
        FacebookAndroid.loginError = null;
        TwitterAndroid.loginError = null;
        GoogleIAB.billingSupported = true;
        GoogleIAB.AnswerPurchasesAsPaid(false);
        IAP.Stop();
        Time.timeScale = 1f;
        Console.SetOut(output);
        Restart();
    }

    /// <summary>Loads the scene again, as a new start does, and waits for the menu to take input.</summary>
    protected void Restart()
    {
        scene = Scene.Load();
        Host.Advance(1f);
    }

    protected void Tap(string button)
    {
        Assert.True(scene.Get<UIButton>(button).Tap(), button + " took no input");
    }

    protected string Text(string name) { return scene.Get<SpriteText>(name).Text; }

    protected string Panel() { return scene.Get<UIPanelManager>().CurrentPanel.name; }

    protected bool Shown(string name) { return scene.objects.Find(o => o.name == name).activeInHierarchy; }

    /// <summary>Clicks each overlay label in turn; returns the labels drawn after the last.</summary>
    protected List<string> Gui(params string[] labels)
    {
        foreach (string label in labels) Host.OnGUI(label);
        return Host.OnGUI();
    }

    public void Dispose()
    {
        Console.SetOut(console);
        if (Directory.Exists(dataPath)) Directory.Delete(dataPath, true);
    }
}
