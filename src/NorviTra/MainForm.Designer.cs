using System;
using System.Collections.Generic;
using System.Drawing;
using DrawToolLib.NavigationPage;
using SimpleGuide;

namespace NorviTra
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void RefreshLanguage()
        {
            MultiLingual.PublicLanguage.GetXMLValue(currentLanguage);
            MultiLingual.Localization.RefreshToolbarLanguage(statusBar);
            MultiLingual.Localization.RefreshToolbarLanguage(mainToolBar);
            MultiLingual.Localization.RefreshToolbarLanguage(drawToolStrip);
            MultiLingual.Localization.RefreshToolbarLanguage(rectangleToolMenu);
            MultiLingual.Localization.RefreshToolbarLanguage(lineToolMenu);
            MultiLingual.Localization.RefreshToolbarLanguage(labelContextMenu);
            MultiLingual.Localization.RefreshToolbarLanguage(cmsystemSettings);
            MultiLingual.Localization.RefreshToolbarLanguage(tabContextMenu);

            MultiLingual.Localization.RefreshFormLanguage(this);
            MultiLingual.Localization.RefreshFormLanguage(this.labelExplorer);
            this.labelExplorer.TabText = this.labelExplorer.Text;
            MultiLingual.Localization.RefreshFormLanguage(this.propertyWindow);
            this.propertyWindow.TabText = this.propertyWindow.Text;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void ShowNewGuide()
        {
            // 导引页[标签浏览器]
            List<GuideObject> Guideobjs = new List<GuideObject>()
            {
                new GuideObject()
                {                    
                    GuideControl = this.mainToolBar,
                    GuideButtonIndex = 0,        //按钮的引导，GuideControl为ToolStrip
                    GuideTitle = MultiLingual.PublicLanguage._Newlabel,
                    GuideContent = MultiLingual.PublicLanguage._NewlabelContant,
                    GuidePosition = 0,
                    GuideScale = MultiLingual.Default.Scale
                },
            };

            GuideWin _GuideWin = new GuideWin(Guideobjs, this);
             MultiLingual.Default.WriteNodeValue(MultiLingual.PublicLanguage.Guide_NewLable, false);
            var helper = new System.Windows.Interop.WindowInteropHelper(_GuideWin);

            helper.Owner = this.Handle;
            _GuideWin.Show();

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void ShowAddElementGuide()
        {
            // 导引页[AddElement]
            if (MultiLingual.Default.AddElement)
            {
                List<GuideObject> Guideobjs = new List<GuideObject>()
                {
                    new GuideObject()
                    {                    
                        GuideControl = this.toolColumnLayout,
                        GuideTitle = MultiLingual.PublicLanguage._AddElement,
                        GuideContent = MultiLingual.PublicLanguage._AddElementContant,
                        GuidePosition = 1,
                        GuideScale = MultiLingual.Default.Scale
                    },
                };

                GuideWin _GuideWin = new GuideWin(Guideobjs, this);
                MultiLingual.Default.WriteNodeValue(MultiLingual.PublicLanguage.Guide_AddElement, false);
                var helper = new System.Windows.Interop.WindowInteropHelper(_GuideWin);

                helper.Owner = this.Handle;
                _GuideWin.Show();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void ShowGuideWhenIdle()
        {
            if (MultiLingual.Default.Guide)
            {
                Action _Action = this.RunPanelsGuide;
                this.BeginInvoke(_Action); 
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void StartPanelsGuide()
        {
            ShowPanelsGuide();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void ShowPanelsGuide()
        {
            // 引导窗体右侧属性窗口、编辑窗口

            List<GuideObject> Guideobjs = new List<GuideObject>()
            {
                new GuideObject()
                {                    
                    GuideLocation = new Point(this.Width-this.propertyWindow.Width,135),   //右侧属性窗口位置
                    GuideSize =new Size(this.propertyWindow.Width,this.propertyWindow.Height+42),      //右侧属性窗口大小
                    GuideTitle = MultiLingual.PublicLanguage._ElementAttribute,
                    GuideContent = MultiLingual.PublicLanguage._ElementAttributeContant,
                    GuidePosition = 2,
                    GuideScale = MultiLingual.Default.Scale
                }, 
                new GuideObject()
                {                    
                    GuideControl = this.drawToolStrip,
                    GuideTitle = MultiLingual.PublicLanguage._ElementOperation,
                    GuideContent = MultiLingual.PublicLanguage._ElementOperationContant,
                    GuidePosition = 0,
                    GuideScale = MultiLingual.Default.Scale
                },
                new GuideObject()
                {                    
                    GuideControl = this.mainToolBar,
                    GuideButtonIndex = 3,        //按钮的引导，GuideControl为ToolStrip
                    GuideTitle = MultiLingual.PublicLanguage._Print,
                    GuideContent = MultiLingual.PublicLanguage._PrintContant,
                    GuidePosition = 0,
                    GuideScale = MultiLingual.Default.Scale
                },           
                new GuideObject()
                {                    
                    GuideControl = this.avatarPanel,
                    GuideTitle = MultiLingual.PublicLanguage._MoreHelp,
                    GuideContent = MultiLingual.PublicLanguage._MoreHelpContant,
                    GuidePosition = 2,
                    GuideScale = MultiLingual.Default.Scale
                },            
            };

            GuideWin _GuideWin = new GuideWin(Guideobjs, this);
            MultiLingual.Default.WriteNodeValue(MultiLingual.PublicLanguage.Guide_Form, false);
            var helper = new System.Windows.Interop.WindowInteropHelper(_GuideWin);

            helper.Owner = this.Handle;
            _GuideWin.Show();

        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void LoadLocalization()
        {
           if (!MultiLingual.Localization.Load(MultiLingual.Default._DefaultLanguage))
            {
                System.Windows.Forms.MessageBox.Show(MultiLingual.PublicLanguage._CantLoad,
                    MultiLingual.PublicLanguage._Error, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                MultiLingual.Localization.HasLang = false;
            }
  }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
