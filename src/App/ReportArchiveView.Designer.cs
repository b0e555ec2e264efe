using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace App
{
    public sealed partial class ReportArchiveView
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mainPanel = new Panel();
            this.titleLabel = new Label();
            this.contentPanel = new Panel();
            this.listPanel = new Panel();
            this.mainPanel.Dock = DockStyle.Fill;
            this.mainPanel.BackColor = Color.White;
            this.mainPanel.Controls.Add(this.contentPanel);
            this.mainPanel.Controls.Add(this.titleLabel);
            this.titleLabel.Dock = DockStyle.Top;
            this.titleLabel.Height = 50;
            this.titleLabel.TextAlign = ContentAlignment.MiddleLeft;
            this.contentPanel.Dock = DockStyle.Fill;
            this.contentPanel.Padding = new Padding(10);
            this.contentPanel.Controls.Add(this.listPanel);
            this.listPanel.Dock = DockStyle.Fill;
            this.Controls.Add(this.mainPanel);
        }

        private Translator translator;

        private ReportDatabase database;

        private bool TryGetRecord(long id, ref ReportRecord record)
        {
            using (reader = database.Read(id))
            {
                if (!reader.Read())
                    return false;
                ReadRecord(ref record);
                return true;
            }
        }

        private void ReadRecord(ref ReportRecord record)
        {
            record.Id = reader.GetInt64(0);
            record.Text01 = reader[1] as string;
            record.Text02 = reader[2] as string;
            record.Text03 = reader[3] as string;
            record.Text04 = reader[4] as string;
            record.Text05 = reader[5] as string;
            record.Text06 = reader[6] as string;
            record.Text07 = reader[7] as string;
            record.Text08 = reader[8] as string;
            record.Text09 = reader[9] as string;
            record.Text10 = reader[10] as string;
            record.Index = reader.GetInt32(11);
            record.Status = reader.GetInt32(12);
            record.Kind = reader.GetInt32(13);
            record.Name = reader[14] as string;
            record.Version = reader.GetInt32(15);
            record.Content = reader[16] as byte[];
        }

        public void ApplySettings()
        {
            caption01 = translator.GetText("archiveView.caption01", "Berichte");
            titleLabel.Text = caption01;
            if (database == null)
            {
                database = new ReportDatabase();
                listView = new ItemListView(translator, displayOptions);
                listView.Dock = DockStyle.Fill;
                listView.ItemTapped += (sender, e) => OpenReport(sender);
                listPanel.Controls.Add(listView);
            }
            records = new List<ReportRecord>();
            listView.Clear();
            using (reader = database.Read(-1))
            {
                while (reader.Read())
                {
                    ReportRecord record = default(ReportRecord);
                    ReadRecord(ref record);
                    records.Add(record);
                    ListItemRow row = new ListItemRow();
                    row.PrimaryKeyLong = record.Id;
                    row.UnitShort = record.Text03;
                    row.SetTexts(record.Name, record.Text02 + "  " + record.Text01, record.Text08);
                    listView.Add(row);
                }
            }
        }
    }
}
