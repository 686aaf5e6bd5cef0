using UnityEngine;

/// <summary>
/// The scenes where a route is planned on the quadrant grid and a robot replays it: G6 and G8.
/// </summary>
public static partial class Scenes
{
    static void G6()
    {
        Common();
        Grid();
        var manager = Make("G6_GameManager", 0, 6).AddComponent<G6_GameManager>();
        Set(manager, "robot", Make("Robo", 0, 0).transform);
        Set(manager, "AIrobot", Make("RoboIA", 0, 0).transform);
        Set(manager, "finish", Make("Chegada", 0, 0).transform);
        var trail = Make("Rastro", 0, 0);
        trail.AddComponent<SpriteRenderer>();
        Set(manager, "trail", Prefab(trail));
        Button("Cima", Quadrantes.Quadrante09, manager.DoGoUp);
        Button("Esquerda", Quadrantes.Quadrante18, manager.DoGoLeft);
        Button("Direita", Quadrantes.Quadrante20, manager.DoGoRigth);
        Button("Baixo", Quadrantes.Quadrante29, manager.DoGoDown);
        Button("Confirmar", Quadrantes.Quadrante40, manager.ConfirmRoute);
    }

    static void G8()
    {
        Common();
        Grid();
        var manager = Make("G8_GameManager", 0, 6).AddComponent<G8_GameManager>();
        Set(manager, "movementRegister", Make("Marcador", Quadrantes.Quadrante32).transform);
        Set(manager, "robot", Make("Robo", Quadrantes.Quadrante32).transform);
        Set(manager, "robotPosIndex", Quadrantes.Quadrante32);
        Set(manager, "finish", Make("Chegada", Quadrantes.Quadrante38).transform);
        foreach (var quadrante in new[] { Quadrantes.Quadrante34, Quadrantes.Quadrante41, Quadrantes.Quadrante42, Quadrantes.Quadrante43,
            Quadrantes.Quadrante44, Quadrantes.Quadrante45, Quadrantes.Quadrante46, Quadrantes.Quadrante47, Quadrantes.Quadrante48, Quadrantes.Quadrante50 })
        {
            var block = Make("Bloco" + quadrante.ToString().Substring(9), 0, 0).AddComponent<G8_TypeOfBlock>();
            block.quadrante = quadrante;
        }
        Button("Esquerda", Quadrantes.Quadrante06, manager.DoGoLeft);
        Button("Direita", Quadrantes.Quadrante07, manager.DoGoRigth);
        Button("PuloEsquerda", Quadrantes.Quadrante08, manager.DoJumpLeft);
        Button("PuloDireita", Quadrantes.Quadrante09, manager.DoJumpRigth);
        Button("Confirmar", Quadrantes.Quadrante10, manager.ConfirmRoute);
    }
}
