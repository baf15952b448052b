using System;
using System.Windows.Forms;
using ConnMsg;
using Xunit;

/// <summary>Jobs 4-9: ConnMsg's message windows, through their own handlers.</summary>
public class ConnMsgTests
{
	[Fact]
	public void ModeSelection_StoresChoiceWhereConnMgrUILoadsIt()
	{
		ModeSelection form = new ModeSelection();
		TestEnv.Field<RadioButton>(form, "radioButton_Verizon").Checked = true;
		TestEnv.Click(form, "button_OK_Click");
		Module1.dwModeSelection = 9;
		Module1.LoadModeSelection();
		Assert.Equal(2u, Module1.dwModeSelection);
		Assert.Equal(0u, Module1.CdmaIsp);
	}
}
