/*
 * Plays scene G1 by dragging cable ends onto ports and pressing number keys. It checks the motor
 * speed that show prints and the task message as the wiring changes.
 */
using Xunit;

public class G1Tests
{
    [Fact]
    public void TheMotorFollowsThePortItIsWiredToAndTheTasksEndWhenItRunsAt7()
    {
        string output = Play.Scene("G1", "drag EntradaCabo1 Porta2", "drag EntradaCabo2 PortaMotor");
        Assert.Contains("Ainda faltam tasks para serem finalizados", output);
        Assert.Contains("speed=0.5", Play.Show("Motor"));

        // Two presses of Alpha2 take the shown speed from 0.5 to 0.7.
        Play.Run("key Alpha2", "key Alpha2");
        Assert.Contains("speed=0.7", Play.Show("Motor"));

        // Dropping the end on the empty point 0 -1 unplugs it. The speed reads 0, and the end is
        // shown at (-1, -4).
        Assert.Contains("Ainda faltam tasks para serem finalizados", Play.Run("drag EntradaCabo2 0 -1"));
        Assert.Matches(@"speed=0\s*$", Play.Show("Motor"));
        Assert.Contains("(-1.00, -4.00, 0.00)", Play.Show("EntradaCabo2"));

        // Plugged back into the motor port, the speed of 0.7 returns and the tasks are finished.
        Assert.Contains("Todas as tasks foram finalizadas", Play.Run("drag EntradaCabo2 PortaMotor"));
        Assert.Contains("speed=0.7", Play.Show("Motor"));

        Play.Run("key Alpha5");
        Assert.Contains("speed=0.6", Play.Show("Motor"));

        // At speed 0.6, moving the end to Porta3 leaves tasks open again.
        Assert.Contains("Ainda faltam tasks para serem finalizados", Play.Run("drag EntradaCabo2 Porta3"));
    }
}
