/*
 * Enables visual styles, sets the default text rendering before any window is created, and runs
 * Form1 as the main window until it closes.
 */
namespace Dependancys_LoneIDs_and_ReflexivesC {
    static class Program {
        [System.STAThread()]
        static void Main() {
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
            System.Windows.Forms.Application.Run(new Form1());
        }
    }
}
