// VSTO ランタイム（Microsoft.Office.Tools）の代替（stand-in）：ThisAddIn と RibbonHoliday が派生する型だけを、
// 素朴な形で持つ。VSTO の代わりにホストが Load を呼び、リボンのボタンを Click させる。
using System;
using System.Collections.Generic;

namespace Microsoft.Office.Tools
{
    /// <summary>アドインの基底</summary>
    public abstract class AddInBase
    {
        /// <summary>読み込まれた時</summary>
        public event EventHandler Startup;

        /// <summary>アドインのリボン</summary>
        public Ribbon.RibbonBase[] Ribbons { get; private set; } = new Ribbon.RibbonBase[0];

        /// <summary>ホストが読み込む：VSTO と同じく、リボンを作ってから Startup を起こす</summary>
        public void Load()
        {
            Ribbons = CreateRibbonObjects();
            OnStartup();
        }

        protected virtual Ribbon.RibbonBase[] CreateRibbonObjects() => new Ribbon.RibbonBase[0];

        protected virtual void OnStartup() => Startup?.Invoke(this, EventArgs.Empty);
    }
}

namespace Microsoft.Office.Tools.Ribbon
{
    public delegate void RibbonControlEventHandler(object sender, RibbonControlEventArgs e);

    public class RibbonControlEventArgs : EventArgs
    {
    }

    /// <summary>リボン</summary>
    public abstract class RibbonBase : IDisposable
    {
        public IList<RibbonTab> Tabs { get; } = new List<RibbonTab>();

        public string Name { get; set; }

        public void Dispose() => Dispose(true);

        protected virtual void Dispose(bool disposing)
        {
        }
    }

    public class RibbonTab
    {
        public string Label { get; set; }

        public string Name { get; set; }

        public IList<RibbonGroup> Groups { get; } = new List<RibbonGroup>();
    }

    public class RibbonGroup
    {
        public string Label { get; set; }

        public string Name { get; set; }

        public IList<RibbonButton> Items { get; } = new List<RibbonButton>();
    }

    /// <summary>リボンのボタン</summary>
    public class RibbonButton
    {
        public string Label { get; set; }

        public string Name { get; set; }

        public event RibbonControlEventHandler Click;

        /// <summary>ホストがボタンの押下を伝える</summary>
        public void PerformClick() => Click?.Invoke(this, new RibbonControlEventArgs());
    }
}
