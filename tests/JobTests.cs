using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each job of the game, played through the example's commands and checked on the game's objects.
/// </summary>
public class JobTests
{
    static Game Play(params string[] commands)
    {
        Game game = new Game();
        foreach (string command in commands)
            game.Run(command);
        return game;
    }

    [Fact]
    public void NewGameDeploysTheGruntWithTheInventoryShownAndTheCursorLocked()
    {
        Game game = Play("new");

        Assert.True(game.grunt.activeSelf);
        Assert.Same(game.grunt.transform, game.canvas.GetComponent<InventoryUI>().GetDeployedChar());
        Assert.True(game.inventoryPanel.activeInHierarchy);
        Assert.False(game.menu.activeInHierarchy);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
    }
}
