using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The touch examples' scenes, built with the engine API in place of scene files: a menu with LoadExamples and
/// the scenes it loads. Each example scene holds a CubeSelect so that what a tap picks shows on the cubes.
/// </summary>
public static class TouchExampleScenes
{
    public static void Register()
    {
        SceneManager.Register("ExampleMenu", () =>
        {
            MainCamera();
            new GameObject("Menu").AddComponent<LoadExamples>();
        });
        SceneManager.Register("CubeSelect", () =>
        {
            MainCamera();
            Cubes(0, 0, 0);
        });
        SceneManager.Register("MultiCameraUI", () =>
        {
            MainCamera();
            MultiCameraUI ui = new GameObject("UI").AddComponent<MultiCameraUI>();
            ui.cam2 = new GameObject("cam2").AddComponent<Camera>();
            ui.cam3 = new GameObject("cam3").AddComponent<Camera>();
            Cubes(0, 0, 0);
        });
        SceneManager.Register("MultiLayerUI", () =>
        {
            MainCamera();
            new GameObject("UI").AddComponent<MultiLayerUI>();
            Cubes(8, 9, 10);
        });
    }

    static void MainCamera()
    {
        GameObject cam = new GameObject("Main Camera");
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
    }

    static void Cubes(params int[] layers)
    {
        new GameObject("CubeSelect").AddComponent<CubeSelect>();
        for (int i = 0; i < layers.Length; i++)
        {
            GameObject cube = new GameObject("Cube");
            cube.layer = layers[i];
            cube.transform.localPosition = new Vector3(-2 + 2 * i, 0);
            cube.AddComponent<Renderer>().material.color = new Color(0.23529412f, 0.56078434f, 0.78823529f);
        }
        GameObject sphere = new GameObject("Sphere");
        sphere.transform.localPosition = new Vector3(0, 2);
        sphere.AddComponent<Renderer>();
    }
}
