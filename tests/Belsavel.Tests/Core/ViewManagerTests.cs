// C8 (ViewManager): root views replacing each other; table views building only the cells in view and reusing them.
using System;
using System.Collections.Generic;
using Belsavel.UI;
using UnityEngine;
using Xunit;

namespace Belsavel.Tests.Core
{
    public class ViewManagerTests : IDisposable
    {
        private readonly ViewManager _canvas;

        public ViewManagerTests()
        {
            PlayerLoop.Reset();
            _canvas = new GameObject(ViewManagerRegistry.MainViewManagerName, typeof(RectTransform)).AddComponent<ViewManager>();
        }

        public void Dispose()
        {
            PlayerLoop.Reset();
        }

        [Fact]
        public void ReplacingTheRootViewHidesAndDestroysThePreviousRoot()
        {
            var first = new GameObject("First", typeof(RectTransform)).AddComponent<RootView>();
            _canvas.ManageView(first.gameObject);
            first.ReplaceRoot();
            PlayerLoop.RunFrames(2);
            var second = new GameObject("Second", typeof(RectTransform)).AddComponent<RootView>();
            _canvas.ManageView(second.gameObject);
            second.ReplaceRoot();
            PlayerLoop.RunFrames(2);

            Assert.Null(_canvas.GetChildInstance("First"));
            Assert.True(_canvas.IsTopView(second.gameObject));
            Assert.Same(second, _canvas.GetViewComponent<RootView>());
        }

        private class Rows : ITableViewDataSource
        {
            public readonly List<int> Requested = new List<int>();
            public int Created;

            public int GetNumberOfCellsForTableView(TableViewBase tableView) { return 10; }
            public Vector2 GetSizeForCellInTableView(TableViewBase tableView, int index) { return new Vector2(tableView.TableContentWidth, 100f); }
            public GameObject GetCellForIndexInTableView(TableViewBase tableView, int index)
            {
                Requested.Add(index);
                GameObject cell = tableView.GetReusableCell("Row");
                if (cell == null)
                {
                    Created++;
                    cell = new GameObject("Row", typeof(RectTransform));
                }
                return cell;
            }
        }

        [Fact]
        public void TableViewMakesOnlyTheCellsInViewAndReusesThoseScrolledAway()
        {
            var table = new GameObject("Table", typeof(RectTransform)).AddComponent<VerticalTableView>();
            ((RectTransform)table.transform).sizeDelta = new Vector2(200f, 300f);
            var content = new GameObject("Content", typeof(RectTransform)).GetComponent<RectTransform>();
            content.SetParent(table.transform, false);
            table.ScrollRect.content = content;
            var rows = new Rows();
            table.DataSource = rows;
            PlayerLoop.RunFrames(1);

            Assert.Equal(new[] { 0, 1, 2 }, rows.Requested);
            Assert.Equal(1000f, content.sizeDelta.y);
            Assert.Equal(new Vector2(200f, 100f), ((RectTransform)content.GetChild(1)).sizeDelta);

            table.ScrollY = 450f;
            PlayerLoop.RunFrames(1);

            Assert.Equal(new[] { 0, 1, 2, 4, 5, 6, 7 }, rows.Requested);
            Assert.Equal(4, rows.Created);
            Assert.Equal(4, content.childCount);
            Assert.Equal(new Vector2(0f, -700f), ((RectTransform)content.GetChild(3)).anchoredPosition);
        }
    }
}
