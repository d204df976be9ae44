/*
 * Renders a routed page, built entirely in code, that shows an editable grid over three in-memory
 * rows. The grid has a read-only key column, a button column and one column for each value field.
 * Each render method fills the child content of the component opened by the method before it, in
 * this order: grid, then edit settings and columns, then each column, then the split button and
 * its menu items.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Syncfusion.Blazor.Grids;
using Syncfusion.Blazor.Buttons;
using Syncfusion.Blazor.SplitButtons;

namespace BlazorApp1.Pages
{
    [Route("/grid")]
    public class Grid : ComponentBase
    {
        /// <summary>
        /// Each name must match a ViewModel property, since each column binds to its property
        /// through this string.
        /// </summary>
        private static readonly string[] ValueFields =
        {
            "Field1", "Field2", "Field3", "Field4", "Field5", "Field6"
        };

        private static readonly string[] MenuOptions =
        {
            "Option1", "Option2", "Option3", "Option4"
        };

        /// <summary>
        /// Blazor assigns this through the reference capture after the grid renders, so it is null
        /// before the first render.
        /// </summary>
        SfGrid<ViewModel> grid;

        /// <summary>
        /// Each row gets a new Guid as its Id, and every integer field starts at zero.
        /// </summary>
        private List<ViewModel> DataSource = new List<ViewModel>
        {
            new ViewModel(), new ViewModel(), new ViewModel()
        };

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<SfGrid<ViewModel>>(0);
            builder.AddAttribute(1, "DataSource", DataSource);
            builder.AddAttribute(2, "ChildContent", (RenderFragment)RenderGridContent);
            builder.AddComponentReferenceCapture(3, value => grid = (SfGrid<ViewModel>)value);
            builder.CloseComponent();
        }

        private void RenderGridContent(RenderTreeBuilder builder)
        {
            builder.OpenComponent<GridEditSettings>(0);
            builder.AddAttribute(1, "Mode", EditMode.Batch);
            builder.AddAttribute(2, "AllowEditing", true);
            builder.CloseComponent();

            builder.OpenComponent<GridColumns>(3);
            builder.AddAttribute(4, "ChildContent", (RenderFragment)RenderColumns);
            builder.CloseComponent();
        }

        private void RenderColumns(RenderTreeBuilder builder)
        {
            builder.OpenComponent<GridColumn>(0);
            builder.AddAttribute(1, "Field", "Id");
            // Id is the row's primary key and cannot be edited, so each row keeps the key it was
            // created with.
            builder.AddAttribute(2, "IsPrimaryKey", true);
            builder.AddAttribute(3, "AllowEditing", false);
            builder.CloseComponent();

            builder.OpenComponent<GridColumn>(4);
            // The template ignores the row context, so every row shows the same button and menu.
            builder.AddAttribute(5, "Template", (RenderFragment<object>)(context => RenderSplitButton));
            builder.CloseComponent();

            foreach (var field in ValueFields)
            {
                // Sequence numbers belong to a source position rather than to a pass, so every
                // pass reuses 6 and 7, which keeps them stable across renders.
                builder.OpenComponent<GridColumn>(6);
                builder.AddAttribute(7, "Field", field);
                builder.CloseComponent();
            }
        }

        private void RenderSplitButton(RenderTreeBuilder builder)
        {
            builder.OpenComponent<SfSplitButton>(0);
            builder.AddAttribute(1, "Content", "Button");
            // This fragment writes to its own builder, so its sequence numbers 3 and 4 count only
            // within that builder.
            builder.AddAttribute(2, "ChildContent", (RenderFragment)(menu =>
            {
                menu.OpenComponent<DropDownMenuItems>(3);
                menu.AddAttribute(4, "ChildContent", (RenderFragment)RenderMenuItems);
                menu.CloseComponent();
            }));
            builder.CloseComponent();
        }

        private void RenderMenuItems(RenderTreeBuilder builder)
        {
            foreach (var option in MenuOptions)
            {
                builder.OpenComponent<DropDownMenuItem>(0);
                builder.AddAttribute(1, "Text", option);
                builder.CloseComponent();
            }
        }

        /// <summary>
        /// The row model, with six integer value fields and a string key that is set once, when the
        /// row is constructed.
        /// </summary>
        public class ViewModel
        {
            public int Field1 { get; set; }

            public int Field2 { get; set; }

            public int Field3 { get; set; }

            public int Field4 { get; set; }
            public int Field5 { get; set; }
            public int Field6 { get; set; }
            public string Id { get; set; } = Guid.NewGuid().ToString();
        }
    }
}
