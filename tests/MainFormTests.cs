using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;


namespace CHTest.Tests
{
    public class MainFormTests : IDisposable
    {
        private MAIN_FORM m_Form;

        public MainFormTests()
        {
            m_Form = new MAIN_FORM();
            m_Form.Show();
        }

        public void Dispose()
        {
            m_Form.Close();
            m_Form.Dispose();
        }

        // The form's controls and handlers are private, as the designer made them.
        private T Get<T>(string name)
        {
            return (T)typeof(MAIN_FORM).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(m_Form);
        }

        private void Click(string handler)
        {
            typeof(MAIN_FORM).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(m_Form, new object[] { null, EventArgs.Empty });
        }

        [Fact]
        public void LoadedFormShowsDefaultColoursAndOnlyOpenHws()
        {
            Assert.Equal("136", Get<TextBox>("BR").Text);
            Assert.Equal("146 ", Get<TextBox>("CO").Text);
            Assert.Equal("136 ", Get<TextBox>("SA").Text);
            Assert.Equal("0", Get<TextBox>("HU").Text);
            Assert.Empty(Get<ComboBox>("Video_SIZE").Items);
            foreach (String name in new String[] { "SHOW_V1", "SHOW_V2", "SHOW_V3", "SHOW_V4", "CloseDvrs" })
                Assert.False(Get<Button>(name).Enabled, name);
            Assert.True(Get<Button>("OpenDevice").Enabled);
        }
    }
}
