/*
 * Tests the currency calculator form through reflection: each test reads the two private text
 * boxes and drives them by calling the protected event methods of Control. xUnit makes a new
 * instance for each test, so each test gets a fresh form that Dispose then releases.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using My_first_currency_calculator;
using Xunit;

public class CalculatorTests : IDisposable
{
	private readonly Calculator calculator = new Calculator();
	private readonly TextBox dm, euro;

	public CalculatorTests()
	{
		dm = Box("textBox_dm");
		euro = Box("textBox_euro");
	}

	public void Dispose()
	{
		calculator.Dispose();
	}

	private TextBox Box(string name)
	{
		return (TextBox)typeof(Calculator).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(calculator);
	}

	// Raises a control's event the way Windows Forms does, through its protected On... method.
	private static void Raise(Control control, string method, EventArgs e)
	{
		typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
	}

	private static void Type(TextBox box, string text)
	{
		box.Text = text;
		// The Text is set before the Enter key-up is raised, so the handler converts the new
		// value.
		Raise(box, "OnKeyUp", new KeyEventArgs(Keys.Enter));
	}

	private static DragEventArgs Drag(IDataObject data)
	{
		return new DragEventArgs(data, 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
	}

	private static DragEventArgs Drop(TextBox box, string text)
	{
		DragEventArgs over = Drag(new DataObject(DataFormats.Text, text));
		Raise(box, "OnDragOver", over);
		// Both handlers get the same args object, so the Effect set during drag over can still be
		// read after the drop.
		Raise(box, "OnDragDrop", over);
		return over;
	}

	[Fact]
	public void MainOpensTheWindow()
	{
		Form shown = null;
		EventHandler close = null;
		// The handler removes itself so it runs once. Closing the first open form lets Main's
		// message loop return, and then the asserts run.
		close = (sender, e) =>
		{
			Application.Idle -= close;
			shown = Application.OpenForms[0];
			shown.Close();
		};
		Application.Idle += close;
		typeof(Calculator).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
		Assert.Equal("My first currency calculator", shown.Text);
		Assert.True(shown.TopMost);
		Assert.Equal(0.5, shown.Opacity);
		Assert.Equal(FormStartPosition.CenterScreen, shown.StartPosition);
	}

	[Fact]
	public void TypingDmShowsEuro()
	{
		Type(dm, "10");
		// The expected text comes from double.ToString, so the decimal separator follows the
		// current culture.
		Assert.Equal(5.11.ToString(), euro.Text);
	}

	[Fact]
	public void TypingEuroShowsDm()
	{
		Type(euro, "5");
		Assert.Equal(9.78.ToString(), dm.Text);
	}

	[Fact]
	public void EmptyOrNonNumericTextShowsZero()
	{
		foreach (string text in new[] { "abc", "" })
		{
			Type(dm, text);
			Assert.Equal("0", euro.Text);
			Type(euro, text);
			Assert.Equal("0", dm.Text);
		}
	}

	[Fact]
	public void DropOnDmConvertsToEuro()
	{
		Assert.Equal(DragDropEffects.Copy, Drop(dm, "10").Effect);
		Assert.Equal("10", dm.Text);
		Assert.Equal(5.11.ToString(), euro.Text);
	}

	[Fact]
	public void DropOnEuroConvertsToDm()
	{
		Assert.Equal(DragDropEffects.Copy, Drop(euro, "5").Effect);
		Assert.Equal("5", euro.Text);
		Assert.Equal(9.78.ToString(), dm.Text);
	}

	[Fact]
	public void DropWithoutTextLeavesTheFields()
	{
		Type(dm, "10");
		foreach (TextBox box in new[] { dm, euro })
		{
			// An empty DataObject carries no text, so neither box changes from the typed 10 and
			// 5.11.
			Raise(box, "OnDragDrop", Drag(new DataObject()));
		}
		Assert.Equal("10", dm.Text);
		Assert.Equal(5.11.ToString(), euro.Text);
	}
}
