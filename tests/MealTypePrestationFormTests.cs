/*
 * Tests the linking screen end to end in a fresh temporary folder seeded with two meal types and
 * two prestations. Each test opens forms, selects grid rows, clicks BT_LIER or BT_SUPP, then reads
 * the links grid. A newly opened form reads the links file again, so assertions on it check what
 * was saved. Opened forms are disposed and the working folder is restored afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Easilys_x_Orcadia.FORMS;
using Easilys_x_Orcadia.MappingForm.ViewControler;
using Xunit;

// Drives the screen as Program opens it, in a temporary working folder holding its own lists.
public class MealTypePrestationFormTests : IDisposable
{
    private readonly string previousFolder = Directory.GetCurrentDirectory();
    private readonly List<Form> forms = new List<Form>();

    public MealTypePrestationFormTests()
    {
        string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        Directory.CreateDirectory(folder);
        // Changing the current directory makes the controller's relative file names resolve inside
        // this folder.
        Directory.SetCurrentDirectory(folder);
        // Only meal types and prestations are seeded, and no links file exists, so each test
        // starts with no links.
        File.WriteAllText("MealTypes.xml", "<ArrayOfMealTypeTransport>"
            + "<MealTypeTransport><Id>1</Id><Label>Déjeuner</Label><ExtId>DEJ</ExtId><IsActive>true</IsActive></MealTypeTransport>"
            + "<MealTypeTransport><Id>2</Id><Label>Dîner</Label><ExtId>DIN</ExtId><IsActive>false</IsActive></MealTypeTransport>"
            + "</ArrayOfMealTypeTransport>");
        File.WriteAllText("Prestations.xml", "<ArrayOfPrestationOrcadiaTransport>"
            + "<PrestationOrcadiaTransport><PrestationId>10</PrestationId><Label>Standard</Label></PrestationOrcadiaTransport>"
            + "<PrestationOrcadiaTransport><PrestationId>20</PrestationId><Label>Mixé</Label></PrestationOrcadiaTransport>"
            + "</ArrayOfPrestationOrcadiaTransport>");
    }

    public void Dispose()
    {
        forms.ForEach(form => form.Dispose());
        // Restores the folder so that later tests are unaffected by the switch.
        Directory.SetCurrentDirectory(previousFolder);
    }

    private Form Open()
    {
        Form form = new MealTypePrestationForm();
        forms.Add(form);
        form.Show();
        return form;
    }

    private static DataGridView Grid(Form form, string name)
    {
        // Searches nested controls too and takes the first match by name. It throws if there is
        // none.
        return (DataGridView)form.Controls.Find(name, true)[0];
    }

    private static void Pick(Form form, string grid, int row)
    {
        DataGridView dataGridView = Grid(form, grid);
        // Moves the grid's current row to the given index; the tests expect the buttons to act on
        // that row.
        dataGridView.CurrentCell = dataGridView.Rows[row].Cells[0];
    }

    private static void Click(Form form, string button)
    {
        ((Button)form.Controls.Find(button, true)[0]).PerformClick();
    }

    private static void Link(Form form, int mealTypeRow, int prestationRow)
    {
        Pick(form, "dataGridViewMealTypes", mealTypeRow);
        Pick(form, "dataGridViewPrestation", prestationRow);
        Click(form, "BT_LIER");
    }

    private static string[] Links(Form form)
    {
        // Renders each bound link as IdOrcadia-Id_Easilys. For example, prestation 10 with meal
        // type 2 gives 10-2.
        return Grid(form, "dataGridViewMealTypePrestation").Rows.Cast<DataGridViewRow>()
            .Select(row => (IMapping)row.DataBoundItem)
            .Select(mapping => mapping.IdOrcadia + "-" + mapping.Id_Easilys).ToArray();
    }

    [Fact]
    public void OpeningListsMealTypesInColumnOrderAndPrestations()
    {
        Form form = Open();

        DataGridView mealTypes = Grid(form, "dataGridViewMealTypes");
        Assert.Equal(new[] { "Id", "Label", "ExtId", "IsActive" }, mealTypes.Columns.Cast<DataGridViewColumn>()
            .OrderBy(column => column.DisplayIndex).Select(column => column.Name));
        Assert.Equal("Dîner", mealTypes.Rows[1].Cells["Label"].Value);
        Assert.Equal(20, Grid(form, "dataGridViewPrestation").Rows[1].Cells["PrestationId"].Value);
        Assert.Empty(Links(form));
    }

    [Fact]
    public void LierSavesTheSelectedPair()
    {
        // Pairs meal type row 1 (Id 2) with prestation row 0 (Id 10). The result is checked on a
        // reopened form, so it reads what was saved.
        Link(Open(), 1, 0);

        Assert.Equal(new[] { "10-2" }, Links(Open()));
    }

    [Fact]
    public void SupprimerRemovesOnlyTheSelectedLink()
    {
        Form form = Open();
        Link(form, 0, 0);
        Link(form, 1, 0);

        // Row 1 is the second link, 10-2, so only 10-1 should remain, both in the grid and in the
        // file.
        Pick(form, "dataGridViewMealTypePrestation", 1);
        Click(form, "BT_SUPP");

        Assert.Equal(new[] { "10-1" }, Links(form));
        Assert.Equal(new[] { "10-1" }, Links(Open()));
    }

    [Fact]
    public void ClicksWithNothingToActOnOrTwiceTheSamePairChangeNothing()
    {
        Form form = Open();
        Click(form, "BT_SUPP");
        Assert.Empty(Links(form));

        // An empty prestation list leaves nothing to pair with, so BT_LIER should save nothing.
        File.WriteAllText("Prestations.xml", "<ArrayOfPrestationOrcadiaTransport />");
        Form noPrestation = Open();
        Pick(noPrestation, "dataGridViewMealTypes", 0);
        Click(noPrestation, "BT_LIER");
        Assert.Empty(Links(noPrestation));

        Link(form, 0, 1);
        // Linking the same pair twice must still leave a single saved entry, 20-1.
        Link(form, 0, 1);
        Assert.Equal(new[] { "20-1" }, Links(Open()));
    }
}
