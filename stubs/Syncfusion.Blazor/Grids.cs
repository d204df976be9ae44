// Stand-in for the Syncfusion Blazor grid package, which the registry does not serve: only the
// members that src/ calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Syncfusion.Blazor.Grids
{
    public enum EditMode
    {
        Batch
    }

    // The grid cascades itself as this, so its columns and edit settings can register.
    internal interface IGrid
    {
        void Add(ComponentBase part);
    }

    /// <summary>
    /// A table of DataSource, one cell per column. With editing allowed, a click on an editable
    /// Field cell opens an input; a value that converts to the property's type is kept as a
    /// pending change keyed by the row's primary key and the cell is marked changed. The item
    /// itself is not written.
    /// </summary>
    public class SfGrid<TValue> : ComponentBase, IGrid
    {
        private readonly List<GridColumn> columns = new List<GridColumn>();
        /// <summary>
        /// Nothing here commits or discards these changes, while Syncfusion's batch mode writes
        /// them to the data source on update or drops them on cancel.
        /// </summary>
        private readonly Dictionary<(object Key, string Field), object> changes = new Dictionary<(object, string), object>();
        private GridEditSettings editSettings;
        private (object Key, string Field)? editing;
        private ElementReference editor;
        private bool focusEditor;

        [Parameter] public IEnumerable<TValue> DataSource { get; set; }

        [Parameter] public RenderFragment ChildContent { get; set; }

        void IGrid.Add(ComponentBase part)
        {
            if (part is GridColumn column)
                columns.Add(column);
            else
                editSettings = (GridEditSettings)part;
            StateHasChanged();
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<CascadingValue<IGrid>>(0);
            builder.AddAttribute(1, "Value", this);
            builder.AddAttribute(2, "IsFixed", true);
            builder.AddAttribute(3, "ChildContent", ChildContent);
            builder.CloseComponent();

            builder.OpenElement(4, "table");
            builder.OpenElement(5, "tr");
            foreach (var column in columns)
            {
                builder.OpenElement(6, "th");
                builder.AddContent(7, column.Field);
                builder.CloseElement();
            }
            builder.CloseElement();
            var primaryKey = columns.Find(column => column.IsPrimaryKey);
            foreach (var item in DataSource ?? Array.Empty<TValue>())
            {
                builder.OpenElement(8, "tr");
                foreach (var column in columns)
                {
                    builder.OpenElement(9, "td");
                    if (column.Template != null)
                        builder.AddContent(10, column.Template(item));
                    else
                        BuildCell(builder, (Read(item, primaryKey.Field), column.Field), Read(item, column.Field), column.AllowEditing);
                    builder.CloseElement();
                }
                builder.CloseElement();
            }
            builder.CloseElement();
        }

        private void BuildCell(RenderTreeBuilder builder, (object Key, string Field) cell, object value, bool allowEditing)
        {
            if (changes.TryGetValue(cell, out var pending))
            {
                value = pending;
                builder.AddAttribute(11, "class", "changed");
            }
            if (editing == cell)
            {
                builder.OpenElement(12, "input");
                builder.AddAttribute(13, "value", Convert.ToString(value, CultureInfo.InvariantCulture));
                builder.AddAttribute(14, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, e => Save(cell, (string)e.Value)));
                builder.AddAttribute(15, "onblur", EventCallback.Factory.Create(this, () => editing = null));
                builder.AddElementReferenceCapture(16, element => editor = element);
                builder.CloseElement();
                return;
            }
            if (allowEditing && editSettings?.AllowEditing == true)
                builder.AddAttribute(17, "onclick", EventCallback.Factory.Create(this, () => (editing, focusEditor) = (cell, true)));
            builder.AddContent(18, value);
        }

        private void Save((object Key, string Field) cell, string text)
        {
            editing = null;
            try
            {
                var type = typeof(TValue).GetProperty(cell.Field).PropertyType;
                changes[cell] = Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
            }
            catch (SystemException)
            {
                // Not a value of the property's type: refused, the cell keeps its value.
            }
        }

        private static object Read(TValue item, string field) => typeof(TValue).GetProperty(field).GetValue(item);

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (focusEditor)
            {
                focusEditor = false;
                await editor.FocusAsync();
            }
        }
    }

    public class GridEditSettings : ComponentBase
    {
        [CascadingParameter] internal IGrid Grid { get; set; }

        /// <summary>
        /// Mode is never read: any grid with AllowEditing edits one cell at a time as in batch
        /// mode, while Syncfusion's default Normal mode edits a whole row.
        /// </summary>
        [Parameter] public EditMode Mode { get; set; }

        [Parameter] public bool AllowEditing { get; set; }

        protected override void OnInitialized() => Grid.Add(this);
    }

    public class GridColumns : ComponentBase
    {
        [Parameter] public RenderFragment ChildContent { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder) => builder.AddContent(0, ChildContent);
    }

    public class GridColumn : ComponentBase
    {
        [CascadingParameter] internal IGrid Grid { get; set; }

        [Parameter] public string Field { get; set; }

        [Parameter] public bool IsPrimaryKey { get; set; }

        [Parameter] public bool AllowEditing { get; set; } = true;

        [Parameter] public RenderFragment<object> Template { get; set; }

        protected override void OnInitialized() => Grid.Add(this);
    }
}
