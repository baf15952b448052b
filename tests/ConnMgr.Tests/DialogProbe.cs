using System.Windows.Forms;
using Xunit;
public class DialogProbe { [Fact] public void Answers() { var f = new Form(); TestEnv.OnDialog<Form>(d => d.DialogResult = DialogResult.OK); Assert.Equal(DialogResult.OK, f.ShowDialog()); } }
