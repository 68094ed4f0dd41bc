/*
 * Loads and saves chip configuration files through Win32 file dialogs. Opening a file calls
 * OpenSpecifyConfig, reads the chip type byte from m_sMotorParamCfg, selects it in the chip combo
 * box, sets up the tabs, clears that chip's pages, then loads the file again and refills the pages
 * chosen by m_byChipMode. Saving reads page values back into parameters, asks for a path, then
 * SaveConfigFile calls UpdateUIDataToUserCfg and SaveSpecifyConfig. SaveSpecifyConfig picks a
 * writer on commonConfigSetting by m_byChipMode, and on a zero result the path, mode and chip type
 * go into application settings.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using System.IO.Ports;
using System.Windows.Threading;  
using System.Windows.Controls.Primitives;
using Microsoft.Win32;




using Prod_FT1128Debugger;
using Prod_FT1128Debugger.Properties;


namespace Prod_FT1128Debugger
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {

        /// <summary>
        /// Wraps the field m_commonConfigSetting; every save path in this file goes through this
        /// property, so m_commonConfigSetting must be set before any save or the calls throw.
        /// </summary>
        private FileScriptParser commonConfigSetting
        {
            get { return m_commonConfigSetting; }
            set { m_commonConfigSetting = value; }
        }

         
		
		private void menuOpen_Click(object sender, RoutedEventArgs e)
        {
            int iResult = 0;

            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();

            // Set filter for file extension and default file extension 
            dlg.InitialDirectory = Environment.CurrentDirectory + "\\UserConfigFile";
            dlg.Filter = "pfd files(*.Pfd,*.pfd)|*.Pfd;*pfd|All files (*.*)|*.*";
            // FilterIndex counts from 1, so 1 selects the pfd entry.
            dlg.FilterIndex = 1;
            // Makes the dialog restore the process current directory when it closes, so later uses
            // of Environment.CurrentDirectory still point at the same folder.
            dlg.RestoreDirectory = true;

                //Display OpenFileDialog by calling ShowDialog method 
            Nullable<bool> result = dlg.ShowDialog();
            // ShowDialog returns a nullable bool, and only true means a file was chosen; on cancel
            // nothing is loaded or cleared.
            if (result == true)
            {				
				iResult = 0;
                // This first load fills m_sMotorParamCfg so the chip type can be read below; the
                // settings path is stored only when the result is 0, but the chip type is read
                // either way.
                iResult = OpenSpecifyConfig(dlg.FileName);
				if(iResult ==0)		
				    Prod_FT1128Debugger.Properties.Settings.Default.CurrentConfig = dlg.FileName;								

                // The byte is used directly as the combo index and as the case value below, so the
                // combo order must match values 0 to 4; for example, 3 selects the fourth entry
                // and clears the three Belbero MV pages.
                byte BoardType = m_sMotorParamCfg.m_sMotorParamHwCfg.byChipType;   //FT3006_呼吸机 ,FT1128 Exoskeleton ,BELBERO 5V单相机 ,BELBERO 5V三相机 ,	FT3107_9V单相高速梳  

			   comboBox_ChipSelection.SelectedIndex = BoardType;			
							
				// Tabs are set up for the chip type before any page is cleared or refilled.
				InitTabCtrl(BoardType);						   
				
				
							
			    // Each chip type value clears only its own pages, and a value above 4 clears none.
			    if(BoardType==0)	m_ucFt3206BasicPg.ClearUIContent();
				if(BoardType==1) 
				{
					m_ucFt1128Basicpg.ClearUIContent();  
					m_ucFt1128AdvPg.ClearUIContent(); 
					m_ucFt1128CloseLoopPg.ClearUIContent();
				}
			    if(BoardType==2) 
				{
				  m_ucFt1007S1BasicPg.ClearUIContent();
				}
				if(BoardType==3)  
				{
				  m_ucBelbero_MVBasicpg.ClearUIContent();
				  m_ucBelbero_MVAdvPg.ClearUIContent();
				  m_ucBelbero_MVCloseLoopPg.ClearUIContent();
				}
				
				if(BoardType==4) 
				{
					m_ucFt3107Basicpg.ClearUIContent();
					m_ucFt3107AdvPg.ClearUIContent(); 
					m_ucFt3107CloseLoopPg.ClearUIContent(); 
				}
                // The file is read a second time after the pages are cleared, and the refill below
                // uses the state left by this read.
                iResult = 0;
                iResult = OpenSpecifyConfig(dlg.FileName);
                if (iResult == 0)		
				    Prod_FT1128Debugger.Properties.Settings.Default.CurrentConfig = dlg.FileName;		



				
				// The refill is chosen by m_byChipMode, not by the chip type byte read from the
				// file. Each page group first gets UpdateParaToUI and then UpdateUserConfigToUI.
				if(m_byChipMode == SelectChipDevPage2Window.EFUSE_FT3206)  
				{
				    m_ucFt3206BasicPg.UpdateParaToUI();
				    m_ucFt3206BasicPg.UpdateUserConfigToUI();					
				}
				else if(m_byChipMode == SelectChipDevPage2Window.EFUSE_FT1128)  
				{
					m_ucFt1128Basicpg.UpdateParaToUI();
					m_ucFt1128AdvPg.UpdateParaToUI();
					m_ucFt1128CloseLoopPg.UpdateParaToUI();
					
					m_ucFt1128Basicpg.UpdateUserConfigToUI();
					m_ucFt1128AdvPg.UpdateUserConfigToUI();
					m_ucFt1128CloseLoopPg.UpdateUserConfigToUI();
				}
				else if(m_byChipMode == SelectChipDevPage2Window.EFUSE_BELBERO_HV) 
				{
			        m_ucFt1007S1BasicPg.UpdateParaToUI();				    
				    m_ucFt1007S1BasicPg.UpdateUserConfigToUI();					
			    }
				else if(m_byChipMode == SelectChipDevPage2Window.EFUSE_BELBERO_MV) 
				{
					m_ucBelbero_MVBasicpg.UpdateParaToUI();
					m_ucBelbero_MVAdvPg.UpdateParaToUI();
					m_ucBelbero_MVCloseLoopPg.UpdateParaToUI();
					m_ucBelbero_MVBasicpg.UpdateUserConfigToUI();
					m_ucBelbero_MVAdvPg.UpdateUserConfigToUI();
					m_ucBelbero_MVCloseLoopPg.UpdateUserConfigToUI();
				}
				else if(m_byChipMode == SelectChipDevPage2Window.EFUSE_FT3107) 
				{
					m_ucFt3107Basicpg.UpdateParaToUI();
					m_ucFt3107AdvPg.UpdateParaToUI();
					m_ucFt3107CloseLoopPg.UpdateParaToUI();
					m_ucFt3107Basicpg.UpdateUserConfigToUI(); 
					m_ucFt3107AdvPg.UpdateUserConfigToUI();   
					m_ucFt3107CloseLoopPg.UpdateUserConfigToUI(); 
				}
				
            }
            
		}

        

        private void MenuSave_Click(object sender, RoutedEventArgs e)
        {
          // Configure save file dialog box
                Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();
				dlg.Filter = "pfd files(*.pfd)|*.pfd";
				dlg.FilterIndex = 1;
                dlg.RestoreDirectory = true;



			// 更新界面数据
            m_sMotorParamCfg.m_sMotorParamHwCfg.byChipType = (byte)comboBox_ChipSelection.SelectedIndex;
     		
			// For the three-page chips, only the basic and advanced pages are read back into
			// parameters here.
			if(m_byChipMode == SelectChipDevPage2Window.EFUSE_FT3206)  
			{
			  m_ucFt3206BasicPg.ConverUIToParam();
			}
			else if(m_byChipMode== SelectChipDevPage2Window.EFUSE_FT1128)  
			{
			  m_ucFt1128Basicpg.ConverUIToParam();
			  m_ucFt1128AdvPg.ConverUIToParam();
			}
			else if(m_byChipMode == SelectChipDevPage2Window.EFUSE_BELBERO_HV) 
			{
			  m_ucFt1007S1BasicPg.ConverUIToParam();
			}
			
			else if(m_byChipMode == SelectChipDevPage2Window.EFUSE_BELBERO_MV) //BELBERO
			{
			  m_ucBelbero_MVBasicpg.ConverUIToParam();
			  m_ucBelbero_MVAdvPg.ConverUIToParam();
			}
			else if(m_byChipMode == SelectChipDevPage2Window.EFUSE_FT3107) //FT3107
			{
			  m_ucFt3107Basicpg.ConverUIToParam();
			  m_ucFt3107AdvPg.ConverUIToParam();
			}
	    	commonConfigSetting.m_byLogEn = 0;


			// The net effect of these two writes is that m_byLogEn is 1 when the file is written.
			commonConfigSetting.m_byLogEn = 1;

			



            dlg.InitialDirectory = Environment.CurrentDirectory + "\\UserConfigFile";
            // Page values are already read back at this point, so cancelling the dialog still
            // leaves them in memory.
            Nullable<bool> result = dlg.ShowDialog();
			if (result == true)
            {
                string filename = dlg.FileName.ToString();
                SaveConfigFile(filename);
            }
        }
		
		/// <summary>
		/// Returns the writer's result, where 0 means success.
		/// </summary>
		private int SaveConfigFile(string strFilePath)
        {
			 int iResult = 0;
          
			 // Runs before the write so the user config holds the current UI data.
			 UpdateUIDataToUserCfg();
			 
			 iResult = SaveSpecifyConfig(strFilePath);

			
			// Settings change only on 0, so a failed write keeps the previous CurrentConfig, mode
			// and chip type.
			if (iResult == 0)
			{
				Prod_FT1128Debugger.Properties.Settings.Default.CurrentConfig = strFilePath;
				Prod_FT1128Debugger.Properties.Settings.Default.CurrentMode = m_byCurrentMode;
				Prod_FT1128Debugger.Properties.Settings.Default.CurrentChipType = m_sMotorParamCfg.m_sMotorParamHwCfg.byChipType;
				Prod_FT1128Debugger.Properties.Settings.Default.Save();				
			}
			return iResult;
        }
		
		

        /// <summary>
        /// Chooses the writer by m_byChipMode. A mode that matches none of the five cases calls no
        /// writer and returns 0, so SaveConfigFile still stores the path in the settings.
        /// </summary>
        public int SaveSpecifyConfig(string filename)
        {
            int iResult = 0;
			
            string strgerPath = filename;		
			if(m_byChipMode == SelectChipDevPage2Window.EFUSE_FT3206)
			{
			    iResult = commonConfigSetting.SaveConfig(strgerPath);
			}
			else if(m_byChipMode == SelectChipDevPage2Window.EFUSE_FT1128)   
			{
			    iResult = commonConfigSetting.SaveFT1128Config(strgerPath);
			}
			else if(m_byChipMode == SelectChipDevPage2Window.EFUSE_BELBERO_HV)   
			{
			    iResult = commonConfigSetting.SaveFT1007S1Config(strgerPath); 
			}
			else if(m_byChipMode == SelectChipDevPage2Window.EFUSE_BELBERO_MV)   
			{
			    iResult = commonConfigSetting.SaveBELBERO_MVConfig(strgerPath); 
			}
			else if(m_byChipMode == SelectChipDevPage2Window.EFUSE_FT3107)   
			{
			    iResult = commonConfigSetting.SaveFT3107Config(strgerPath);
			}
            if (iResult != 0)
                return iResult;

            return iResult;
        }
        
		
    }
}
