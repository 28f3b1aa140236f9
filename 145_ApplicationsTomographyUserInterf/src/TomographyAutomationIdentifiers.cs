namespace Applications.Tomography.UserInterfaceWpf.AutomationIds
{
    /// <summary>
    /// Contains unique identifiers for all the automation elements present in the tomography application.
    /// </summary>
    public static class TomographyAutomationIdentifiers
    {
        /// <summary>
        /// Primary image display automation identifier.
        /// </summary>
        public const string ImageDisplayControl = "ImageDisplayControl";

        /// <summary>
        /// Primary image tilt axis automation identifier.
        /// </summary>
        public const string TiltAxis = "TiltAxis";

        /// <summary>
        /// Primary image center automation identifier.
        /// </summary>
        public const string ImageCenter = "ImageCenter";

        /// <summary>
        /// Tile set image tile selection automation identifier.
        /// </summary>
        public const string TileSelectionControl = "TileSelectionControl";

        /// <summary>
        /// Part of automation id for the tasks view element
        /// </summary>
        public const string TasksView = nameof(TomographyAutomationIdentifiers) + nameof(TasksView);

        /// <summary>
        /// Part of automation id for the tomography ribbon tab element.
        /// </summary>
        public const string TomographyRibbonTab = nameof(TomographyAutomationIdentifiers) + nameof(TomographyRibbonTab);

        /// <summary>
        /// Part of automation id for the tomography list element.
        /// </summary>
        public const string TomographyList = nameof(TomographyAutomationIdentifiers) + nameof(TomographyList);

        /// <summary>
        /// Part of automation id for the task main view element
        /// </summary>
        public const string TaskMainView = nameof(TomographyAutomationIdentifiers) + nameof(TaskMainView);

        /// <summary>
        /// Part of automation id for the tab right view element
        /// </summary>
        public const string RightView = nameof(TomographyAutomationIdentifiers) + nameof(RightView);

        /// <summary>
        /// Part of automation id for the session setup task view element
        /// </summary>
        public const string SessionSetupTaskView = nameof(TomographyAutomationIdentifiers) + nameof(SessionSetupTaskView);

        /// <summary>
        /// Part of automation id for the session setup task main view element
        /// </summary>
        public const string SessionSetupTaskMainView = nameof(TomographyAutomationIdentifiers) + nameof(SessionSetupTaskMainView);

        /// <summary>
        /// Part of automation id for the session setup specimen ribbon group element
        /// </summary>
        public const string SessionSetupSpecimenRibbonGroup = nameof(TomographyAutomationIdentifiers) + nameof(SessionSetupSpecimenRibbonGroup);

        /// <summary>
        /// Part of automation id for the data acquisition task view element
        /// </summary>
        public const string DataAcquisitionTaskView = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionTaskView);

        /// <summary>
        /// Part of automation id for the tile set task view element
        /// </summary>
        public const string TileSetTaskView = nameof(TomographyAutomationIdentifiers) + nameof(TileSetTaskView);

        /// <summary>
        /// Part of automation id for the position definition task view element
        /// </summary>
        public const string PositionDefinitionTaskView = nameof(TomographyAutomationIdentifiers) + nameof(PositionDefinitionTaskView);

        /// <summary>
        /// Part of automation id for the movie player task view element
        /// </summary>
        public const string MoviePlayerTaskView = nameof(TomographyAutomationIdentifiers) + nameof(MoviePlayerTaskView);

        /// <summary>
        /// Specimen Info view on the side of the workflow tasks.
        /// </summary>
        public const string SampleInfoViewExpander = nameof(TomographyAutomationIdentifiers) + nameof(SampleInfoViewExpander);

        #region shared

        /// <summary>
        /// Part of the Automation id of the RibbonGroup containing the Tools
        /// </summary>
        public const string AutoFunctionsRibbonGroup = nameof(TomographyAutomationIdentifiers) + nameof(AutoFunctionsRibbonGroup);

        /// <summary>
        /// Part of the Automation id for the autoEucentric button
        /// </summary>
        public const string AutoFunctionsAutoEucentricButton = nameof(TomographyAutomationIdentifiers) + nameof(AutoFunctionsAutoEucentricButton);

        /// <summary>
        /// Part of the Automation id for the autoFocus button
        /// </summary>
        public const string AutoFunctionsAutoFocusButton = nameof(TomographyAutomationIdentifiers) + nameof(AutoFunctionsAutoFocusButton);

        #endregion

        #region DataAcquisition

        /// <summary>
        /// Part of the Automation id for the AcquisitionImageDisplay view element
        /// </summary>
        public const string DataAcquisitionAcquisitionImageDisplay = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionAcquisitionImageDisplay);

        /// <summary>
        /// Part of the Automation id for the ReferenceImageDisplay view element
        /// </summary>
        public const string DataAcquisitionReferenceImageDisplay = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionReferenceImageDisplay);

        /// <summary>
        /// Part of the Automation id for the PositiveOrTrackingImageDisplay view element
        /// </summary>
        public const string PositiveOrTrackingImageDisplay = nameof(TomographyAutomationIdentifiers) + nameof(PositiveOrTrackingImageDisplay);

        /// <summary>
        /// Part of the Automation id for the LiveCrossCorrelationImageDisplay view element
        /// </summary>
        public const string CrossCorrelationImageDisplay = nameof(TomographyAutomationIdentifiers) + nameof(CrossCorrelationImageDisplay);

        /// <summary>
        /// Part of the Automation id for the StemFocusGraph view element
        /// </summary>
        public const string DataAcquisitionStemFocusGraph = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionStemFocusGraph);

        #endregion

        #region PositionDefinition

        #region Position definition add position

        /// <summary>
        /// Part of the Automation id for the AcquisitionRibbonGroup view element
        /// </summary>
        public const string BatchPositionAcquisitionRibbonGroupView = nameof(TomographyAutomationIdentifiers) + nameof(BatchPositionAcquisitionRibbonGroupView);

        /// <summary>
        /// Part of the Automation id for the AcquisitionRibbonGroup pop-up
        /// </summary>
        public const string BatchPositionAcquisitionRibbonGroupPopup = nameof(TomographyAutomationIdentifiers) + nameof(BatchPositionAcquisitionRibbonGroupPopup);

        /// <summary>
        /// Part of the Automation id for the Acquire OverviewImage button
        /// </summary>
        public const string BatchPositionAcquireOverviewImageButton = nameof(TomographyAutomationIdentifiers) + nameof(BatchPositionAcquireOverviewImageButton);

        /// <summary>
        /// Part of the Automation id for the Acquire SearchTileset button
        /// </summary>
        public const string BatchPositionAcquireSearchTileSetButton = nameof(TomographyAutomationIdentifiers) + nameof(BatchPositionAcquireSearchTileSetButton);

        /// <summary>
        /// Part of the Automation id for the Acquire SearchImage button
        /// </summary>
        public const string BatchPositionAcquireSearchImageButton = nameof(TomographyAutomationIdentifiers) + nameof(BatchPositionAcquireSearchImageButton);

        /// <summary>
        /// Part of the Automation id for the TiltControlRibbonGroup view element
        /// </summary>
        public const string BatchPositionTiltControlRibbonGroupView = nameof(TomographyAutomationIdentifiers) + nameof(BatchPositionTiltControlRibbonGroupView);

        /// <summary>
        /// Part of the Automation id for the RotateTiltAxis label
        /// </summary>
        public const string BatchPositionRotateTiltAxisLabel = nameof(TomographyAutomationIdentifiers) + nameof(BatchPositionRotateTiltAxisLabel);

        #endregion

        #region Position definition

        #region Position definition acquisition

        /// <summary>
        /// Part of the Automation id for the AcquisitionRibbonGroup view element
        /// </summary>
        public const string PositionDefinitionAcquisitionRibbonGroupView = nameof(TomographyAutomationIdentifiers) + nameof(PositionDefinitionAcquisitionRibbonGroupView);

        /// <summary>
        /// Part of the Automation id for the AcquisitionRibbonGroup pop-up
        /// </summary>
        public const string PositionDefinitionAcquisitionRibbonGroupPopup = nameof(TomographyAutomationIdentifiers) + nameof(PositionDefinitionAcquisitionRibbonGroupPopup);

        /// <summary>
        /// Part of the Automation id for the Acquire OverviewImage button
        /// </summary>
        public const string PositionDefinitionAcquireOverviewImageButton = nameof(TomographyAutomationIdentifiers) + nameof(PositionDefinitionAcquireOverviewImageButton);

        /// <summary>
        /// Part of the Automation id for the Acquire SearchTileset button
        /// </summary>
        public const string PositionDefinitionAcquireSearchTileSetButton = nameof(TomographyAutomationIdentifiers) + nameof(PositionDefinitionAcquireSearchTileSetButton);

        /// <summary>
        /// Part of the Automation id for the Acquire SearchImage button
        /// </summary>
        public const string PositionDefinitionAcquireSearchImageButton = nameof(TomographyAutomationIdentifiers) + nameof(PositionDefinitionAcquireSearchImageButton);

        /// <summary>
        /// Part of the Automation id for the tile set grid width TextBox.
        /// </summary>
        public const string PositionDefinitionAcquisitionPopupTileSetGridWidthTextBox = nameof(TomographyAutomationIdentifiers) + nameof(PositionDefinitionAcquisitionPopupTileSetGridWidthTextBox);

        /// <summary>
        /// Part of the Automation id for the tile set grid height TextBox.
        /// </summary>
        public const string PositionDefinitionAcquisitionPopupTileSetGridHeightTextBox = nameof(TomographyAutomationIdentifiers) + nameof(PositionDefinitionAcquisitionPopupTileSetGridHeightTextBox);

        /// <summary>
        /// Part of the Automation id for the Move stage relaxation time TextBox.
        /// </summary>
        public const string PositionDefinitionAcquisitionPopupMoveStageRelaxationTimeTextBox = nameof(TomographyAutomationIdentifiers) + nameof(PositionDefinitionAcquisitionPopupMoveStageRelaxationTimeTextBox);

        /// <summary>
        /// Part of the Automation id for the use image beam shift CheckBox.
        /// </summary>
        public const string PositionDefinitionAcquisitionPopupUseImageBeamShiftCheckBox = nameof(TomographyAutomationIdentifiers) + nameof(PositionDefinitionAcquisitionPopupUseImageBeamShiftCheckBox);

        #endregion

        #region Position definition tilt control

        /// <summary>
        /// Part of the Automation id for the TiltControlRibbonGroup view element
        /// </summary>
        public const string PositionDefinitionTiltControlRibbonGroupView = nameof(TomographyAutomationIdentifiers) + nameof(PositionDefinitionTiltControlRibbonGroupView);

        /// <summary>
        /// Part of the Automation id for the RotateTiltAxis label
        /// </summary>
        public const string PositionDefinitionRotateTiltAxisLabel = nameof(TomographyAutomationIdentifiers) + nameof(PositionDefinitionRotateTiltAxisLabel);

        #endregion

        #region Position definition execution

        /// <summary>
        /// Part of the Automation id for the ExecutionRibbonGroup view element
        /// </summary>
        public const string PositionDefinitionExecutionRibbonGroup = nameof(TomographyAutomationIdentifiers) + nameof(PositionDefinitionExecutionRibbonGroup);

        /// <summary>
        /// Part of the Automation id for the ResumePositionDefinitionBestImageAcquisition button element
        /// </summary>
        public const string PositionDefinitionExecutionResumeButton = nameof(TomographyAutomationIdentifiers) + nameof(PositionDefinitionExecutionResumeButton);

        /// <summary>
        /// Part of the Automation id for the PausePositionDefinitionBestImageAcquisition button element
        /// </summary>
        public const string PositionDefinitionExecutionPauseButton = nameof(TomographyAutomationIdentifiers) + nameof(PositionDefinitionExecutionPauseButton);

        /// <summary>
        /// Part of the Automation id for the StopPositionDefinitionBestImageAcquisition button element
        /// </summary>
        public const string PositionDefinitionExecutionStopButton = nameof(TomographyAutomationIdentifiers) + nameof(PositionDefinitionExecutionStopButton);

        /// <summary>
        /// Part of the Automation id for the TogglePositionDefinitionBestImageAcquisition button element
        /// </summary>
        public const string PositionDefinitionExecutionToggleViewButton = nameof(TomographyAutomationIdentifiers) + nameof(PositionDefinitionExecutionToggleViewButton);

        #endregion

        #region Position definition position

        /// <summary>
        /// Part of the Automation id for the ImagePositionRibbonGroup view element
        /// </summary>
        public const string PositionDefinitionPositionRibbonGroup = nameof(TomographyAutomationIdentifiers) + nameof(PositionDefinitionPositionRibbonGroup);

        /// <summary>
        /// Part of the Automation id for the image position name text box
        /// </summary>
        public const string PositionDefinitionPositionNameTextBox = nameof(TomographyAutomationIdentifiers) + nameof(PositionDefinitionPositionNameTextBox);

        /// <summary>
        /// Part of the Automation id for the image position defocus text box
        /// </summary>
        public const string PositionDefinitionPositionDefocusTextBox = nameof(TomographyAutomationIdentifiers) + nameof(PositionDefinitionPositionDefocusTextBox);

        /// <summary>
        /// Part of the Automation id for the use phase plate check box
        /// </summary>
        public const string PositionDefinitionPositionUsePhasePlateCheckBox = nameof(TomographyAutomationIdentifiers) + nameof(PositionDefinitionPositionUsePhasePlateCheckBox);

        #endregion

        /// <summary>
        /// Used for getting automation ids of position definition images.
        /// </summary>
        public const string PositionDefinitionImageStringFormat = nameof(TomographyAutomationIdentifiers) + "PositionDefinition{0}";

        /// <summary>
        /// Used for getting automation ids of tile set images.
        /// </summary>
        public const string TileSetImageStringFormat = nameof(TomographyAutomationIdentifiers) + "TileSet{0}";

        #endregion

        #endregion

        #region BatchPositionAcquisition

        #region BatchPositionAcquisitionOptionsRibbonGroup

        /// <summary>
        /// Part of the Automation id for the OptionsRibbonGroup view element
        /// </summary>
        public const string BatchPositionOptionsRibbonGroupView = nameof(TomographyAutomationIdentifiers) + nameof(BatchPositionOptionsRibbonGroupView);

        /// <summary>
        /// Part of the Automation id for the CloseColValvesOnCompletion toggle button element
        /// </summary>
        public const string BatchPositionCloseColValvesToggleButton = nameof(TomographyAutomationIdentifiers) + nameof(BatchPositionCloseColValvesToggleButton);

        /// <summary>
        /// Part of the Automation id for the SwitchOffEmissionOnCompletion toggle button element
        /// </summary>
        public const string BatchPositionSwitchOffEmissionToggleButton = nameof(TomographyAutomationIdentifiers) + nameof(BatchPositionSwitchOffEmissionToggleButton);

        /// <summary>
        /// Part of the Automation id for the SkipEucentricAlignment toggle button element
        /// </summary>
        public const string BatchPositionSkipEucentricToggleButton = nameof(TomographyAutomationIdentifiers) + nameof(BatchPositionSkipEucentricToggleButton);

        #endregion

        #region BatchPositionAddPositionRibbonGroup

        /// <summary>
        /// Part of the Automation id for the AddPositionRibbonGroup view element
        /// </summary>
        public const string BatchPositionAddPositionRibbonGroupView = nameof(TomographyAutomationIdentifiers) + nameof(BatchPositionAddPositionRibbonGroupView);

        /// <summary>
        /// Part of the Automation id for the position name TextBox element of the AddPosition group.
        /// </summary>
        public const string BatchPositionAddPositionPositionNameTextBox = nameof(TomographyAutomationIdentifiers) + nameof(BatchPositionAddPositionPositionNameTextBox);

        /// <summary>
        /// Part of the Automation id for the AddPositionRibbonGroup PopUp button element
        /// </summary>
        public const string BatchPositionAddPositionRibbonGroupPopUpButton = nameof(TomographyAutomationIdentifiers) + nameof(BatchPositionAddPositionRibbonGroupPopUpButton);

        /// <summary>
        /// Part of the Automation id for the Acquire OverviewImage button element of the AddPosition group.
        /// </summary>
        public const string BatchPositionAddPositionAcquireOverviewImageButton = nameof(TomographyAutomationIdentifiers) + nameof(BatchPositionAddPositionAcquireOverviewImageButton);

        /// <summary>
        /// Part of the Automation id for the Acquire SearchTile set button element of the AddPosition group.
        /// </summary>
        public const string BatchPositionAddPositionAcquireSearchTileSetButton = nameof(TomographyAutomationIdentifiers) + nameof(BatchPositionAddPositionAcquireSearchTileSetButton);

        /// <summary>
        /// Part of the Automation id for the Acquire SearchImage button element of the AddPosition group.
        /// </summary>
        public const string BatchPositionAddPositionAcquireSearchImageButton = nameof(TomographyAutomationIdentifiers) + nameof(BatchPositionAddPositionAcquireSearchImageButton);

        /// <summary>
        /// Part of the Automation id for the tile set grid width TextBox.
        /// </summary>
        public const string BatchPositionAddPositionGridWidthTextBox = nameof(TomographyAutomationIdentifiers) + nameof(BatchPositionAddPositionGridWidthTextBox);

        /// <summary>
        /// Part of the Automation id for the tile set grid height TextBox.
        /// </summary>
        public const string BatchPositionAddPositionGridHeightTextBox = nameof(TomographyAutomationIdentifiers) + nameof(BatchPositionAddPositionGridHeightTextBox);

        /// <summary>
        /// Part of the Automation id for the Move stage relaxation time TextBox.
        /// </summary>
        public const string BatchPositionAddPositionMoveStageRelaxationTimeTextBox = nameof(TomographyAutomationIdentifiers) + nameof(BatchPositionAddPositionMoveStageRelaxationTimeTextBox);

        /// <summary>
        /// Part of the Automation id for the use image beam shift CheckBox.
        /// </summary>
        public const string BatchPositionAddPositionUseImageBeamShiftCheckBox = nameof(TomographyAutomationIdentifiers) + nameof(BatchPositionAddPositionUseImageBeamShiftCheckBox);

        /// <summary>
        /// Part of the Automation id for the condition with stage CheckBox.
        /// </summary>
        public const string BatchPositionAddPositionConditionWithStageCheckBox = nameof(TomographyAutomationIdentifiers) + nameof(BatchPositionAddPositionConditionWithStageCheckBox);

        /// <summary>
        /// Part of the Automation id for the Define Position button.
        /// </summary>
        public const string BatchPositionAddPositionDefinePositionButton = nameof(TomographyAutomationIdentifiers) + nameof(BatchPositionAddPositionDefinePositionButton);

        #endregion

        #region ContextMenuItems

        /// <summary>
        /// Part of the Automation id for the OpenTile menu item
        /// </summary>
        public const string NavigationImageOpenTileMenuItem = nameof(TomographyAutomationIdentifiers) + nameof(NavigationImageOpenTileMenuItem);

        /// <summary>
        /// Part of the Automation id for the MoveStageHereAndAcquireTileSet menu item
        /// </summary>
        public const string NavigationImageMoveStageHereAndAcquireTileSetMenuItem = nameof(TomographyAutomationIdentifiers) + nameof(NavigationImageMoveStageHereAndAcquireTileSetMenuItem);

        /// <summary>
        /// Part of the Automation id for the MoveStageHereAndAcquireSearchImage menu item
        /// </summary>
        public const string NavigationImageMoveStageHereAndAcquireSearchImageMenuItem = nameof(TomographyAutomationIdentifiers) + nameof(NavigationImageMoveStageHereAndAcquireSearchImageMenuItem);

        /// <summary>
        /// Part of the Automation id for the MoveStageHereAndAcquireOverview menu item
        /// </summary>
        public const string NavigationImageMoveStageHereAndAcquireOverviewMenuItem = nameof(TomographyAutomationIdentifiers) + nameof(NavigationImageMoveStageHereAndAcquireOverviewMenuItem);

        /// <summary>
        /// Part of the Automation id for the NavigationImageAddToQueue menu item
        /// </summary>
        public const string NavigationImageAddToQueueMenuItem = nameof(TomographyAutomationIdentifiers) + nameof(NavigationImageAddToQueueMenuItem);

        /// <summary>
        /// Part of the Automation id for the EditSelected menu item
        /// </summary>
        public const string NavigationImageEditSelectedMenuItem = nameof(TomographyAutomationIdentifiers) + nameof(NavigationImageEditSelectedMenuItem);

        /// <summary>
        /// Part of the Automation id for the DefinePosition menu item
        /// </summary>
        public const string BatchPositionDefinePositionMenuItem = nameof(TomographyAutomationIdentifiers) + nameof(BatchPositionDefinePositionMenuItem);

        /// <summary>
        /// Part of the Automation id for the commit add position menu item element
        /// </summary>
        public const string BatchPositionCommitAddPositionMenuItem = nameof(TomographyAutomationIdentifiers) + nameof(BatchPositionCommitAddPositionMenuItem);

        /// <summary>
        /// Part of the Automation id for the commit edit position menu item element
        /// </summary>
        public const string BatchPositionCommitEditPositionMenuItem = nameof(TomographyAutomationIdentifiers) + nameof(BatchPositionCommitEditPositionMenuItem);

        /// <summary>
        /// Part of the Automation id for the cancel position menu item element
        /// </summary>
        public const string BatchPositionCancelPositionMenuItem = nameof(TomographyAutomationIdentifiers) + nameof(BatchPositionCancelPositionMenuItem);

        /// <summary>
        /// Part of the Automation id for the AddExposureArea menu item.
        /// </summary>
        public const string BatchPositionAddExposureAreaMenuItem = nameof(TomographyAutomationIdentifiers) + nameof(BatchPositionAddExposureAreaMenuItem);

        /// <summary>
        /// Part of the Automation id for the RemoveTemplateArea menu item
        /// </summary>
        public const string BatchPositionRemoveTemplateAreaMenuItem = nameof(TomographyAutomationIdentifiers) + nameof(BatchPositionRemoveTemplateAreaMenuItem);

        /// <summary>
        /// Part of the Automation id for the add position button element.
        /// </summary>
        public const string BatchPositionAddPositionAddPositionButton = nameof(TomographyAutomationIdentifiers) + nameof(BatchPositionAddPositionAddPositionButton);

        /// <summary>
        /// Part of the Automation id for the edit position button element.
        /// </summary>
        public const string BatchPositionAddPositionEditPositionButton = nameof(TomographyAutomationIdentifiers) + nameof(BatchPositionAddPositionEditPositionButton);

        /// <summary>
        /// Part of the Automation id for the add exposure area button element.
        /// </summary>
        public const string BatchPositionAddPositionAddExposureAreaButton = nameof(TomographyAutomationIdentifiers) + nameof(BatchPositionAddPositionAddExposureAreaButton);

        #endregion

        #region BatchPositionListActionsRibbonGroup

        /// <summary>
        /// Part of the Automation id for the ListActionsRibbonGroup view element
        /// </summary>
        public const string BatchPositionListActionsRibbonGroupView = nameof(TomographyAutomationIdentifiers) + nameof(BatchPositionListActionsRibbonGroupView);

        /// <summary>
        /// Part of the Automation id for the ListActionsRibbonGroup pop-up button element
        /// </summary>
        public const string BatchPositionListActionsRibbonGroupPopUpButton = nameof(TomographyAutomationIdentifiers) + nameof(BatchPositionListActionsRibbonGroupPopUpButton);

        /// <summary>
        /// Part of the Automation id for the MultiSelect toggle button element
        /// </summary>
        public const string BatchPositionListActionsMultiSelectToggleButton = nameof(TomographyAutomationIdentifiers) + nameof(BatchPositionListActionsMultiSelectToggleButton);

        /// <summary>
        /// Part of the Automation id for the RefinePositions button element
        /// </summary>
        public const string BatchPositionListActionsRefinePositionsButton = nameof(TomographyAutomationIdentifiers) + nameof(BatchPositionListActionsRefinePositionsButton);

        /// <summary>
        /// Part of the Automation id for the DeletePositions button element
        /// </summary>
        public const string BatchPositionListActionsDeletePositionsButton = nameof(TomographyAutomationIdentifiers) + nameof(BatchPositionListActionsDeletePositionsButton);

        /// <summary>
        /// Part of the Automation id for the SetDefocus button element
        /// </summary>
        public const string BatchPositionListActionsSetDefocusButton = nameof(TomographyAutomationIdentifiers) + nameof(BatchPositionListActionsSetDefocusButton);

        #endregion

        #endregion BatchPositionAcquisition

        #region DataAcquisition

        #region DataAcquisitionParametersRibbonGroup

        /// <summary>
        /// Part of the Automation id for the DataAcquisitionParameters grid element.
        /// </summary>
        public const string DataAcquisitionParametersGrid = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionParametersGrid);

        /// <summary>
        /// Part of the Automation id for the DataAcquisitionStartAngle TextBox element
        /// </summary>
        public const string DataAcquisitionStartAngleTextBox = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionStartAngleTextBox);

        /// <summary>
        /// Part of the Automation id for the DataAcquisitionTiltStep TextBox element
        /// </summary>
        public const string DataAcquisitionTiltStepTextBox = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionTiltStepTextBox);

        /// <summary>
        /// Part of the Automation id for the UseDoseSymmetricScheme CheckBox element
        /// </summary>
        public const string DataAcquisitionDoseSymmetricSchemeCheckBox = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionDoseSymmetricSchemeCheckBox);

        /// <summary>
        /// Part of the Automation id for the DataAcquisitionMaxNegativeAngle TextBox element
        /// </summary>
        public const string DataAcquisitionMaxNegativeAngleTextBox = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionMaxNegativeAngleTextBox);

        /// <summary>
        /// Part of the Automation id for the DataAcquisitionMaxPositiveAngle TextBox element
        /// </summary>
        public const string DataAcquisitionMaxPositiveAngleTextBox = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionMaxPositiveAngleTextBox);

        /// <summary>
        /// Part of the Automation id for the DataAcquisitionTiltSpan TextBox element
        /// </summary>
        public const string DataAcquisitionTiltSpanTextBox = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionTiltSpanTextBox);

        /// <summary>
        /// Part of the Automation id for the DataAcquisitionParametersRibbonGroup pop-up
        /// </summary>
        public const string DataAcquisitionParametersRibbonGroupPopup = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionParametersRibbonGroupPopup);

        /// <summary>
        /// Part of the Automation id for the DataAcquisitionFileName TextBox element
        /// </summary>
        public const string DataAcquisitionFileNameTextBox = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionFileNameTextBox);

        /// <summary>
        /// Part of the Automation id for the DataAcquisitionWaitAfterTilt TextBox element
        /// </summary>
        public const string DataAcquisitionWaitAfterTiltTextBox = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionWaitAfterTiltTextBox);

        /// <summary>
        /// Part of the Automation id for the DataAcquisitionContinuousTilt toggle button element
        /// </summary>
        public const string DataAcquisitionContinuousTiltToggleButton = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionContinuousTiltToggleButton);

        /// <summary>
        /// Part of the Automation id for the DataAcquisitionDoseSymmetricSchemeSettingsGroupBox element
        /// </summary>
        public const string DataAcquisitionDoseSymmetricSchemeSettingsGroupBox = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionDoseSymmetricSchemeSettingsGroupBox);

        /// <summary>
        /// Part of the Automation id for the DataAcquisitionDoseSymmetricGroupsComboBox element
        /// </summary>
        public const string DataAcquisitionDoseSymmetricGroupsComboBox = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionDoseSymmetricGroupsComboBox);

        /// <summary>
        /// Part of the Automation id for the DataAcquisitionDoNotUseTiltSpan checkbox element
        /// </summary>
        public const string DataAcquisitionDoNotUseTiltSpanCheckBox = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionDoNotUseTiltSpanCheckBox);

        /// <summary>
        /// Part of the Automation id for the DataAcquisitionSingleTiltAcquisitionSettingsGroupBox element
        /// </summary>
        public const string DataAcquisitionSingleTiltAcquisitionSettingsGroupBox = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionSingleTiltAcquisitionSettingsGroupBox);

        /// <summary>
        /// Part of the Automation id for the DataAcquisitionSingleTiltAcquisitionCheckBox element
        /// </summary>
        public const string DataAcquisitionSingleTiltAcquisitionCheckBox = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionSingleTiltAcquisitionCheckBox);

        /// <summary>
        /// Part of the Automation id for the DataAcquisitionSwitchHighAngle TextBox element
        /// </summary>
        public const string DataAcquisitionSwitchHighAngleTextBox = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionSwitchHighAngleTextBox);

        /// <summary>
        /// Part of the Automation id for the DataAcquisitionHighAngleTiltStep TextBox element
        /// </summary>
        public const string DataAcquisitionHighAngleTiltStepTextBox = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionHighAngleTiltStepTextBox);

        /// <summary>
        /// Part of the Automation id for the DataAcquisitionTiltSchemeSettingsGroupBox element
        /// </summary>
        public const string DataAcquisitionTiltSchemeSettingsGroupBox = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionTiltSchemeSettingsGroupBox);

        /// <summary>
        /// Part of the Automation id for the DataAcquisitionNumberOfSweeps TextBox element
        /// </summary>
        public const string DataAcquisitionNumberOfSweepsTextBox = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionNumberOfSweepsTextBox);

        /// <summary>
        /// Part of the Automation id for the DataAcquisitionNumberOfImagesAlongAxis TextBox element
        /// </summary>
        public const string DataAcquisitionNumberOfImagesAlongAxisTextBox = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionNumberOfImagesAlongAxisTextBox);

        /// <summary>
        /// Part of the Automation id for the DataAcquisitionImageOverlap TextBox element
        /// </summary>
        public const string DataAcquisitionImageOverlapTextBox = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionImageOverlapTextBox);

        /// <summary>
        /// Part of the Automation id for the DataAcquisitionSweepShift TextBox element
        /// </summary>
        public const string DataAcquisitionSweepShiftTextBox = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionSweepShiftTextBox);

        /// <summary>
        /// Part of the Automation id for the DataAcquisitionParametersRibbonGroup PopUp button element
        /// </summary>
        public const string DataAcquisitionParametersRibbonGroupPopUpButton = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionParametersRibbonGroupPopUpButton);

        /// <summary>
        /// Part of the Automation id for the DataAcquisitionTrackBeforeAcquisition CheckBox element
        /// </summary>
        public const string DataAcquisitionTrackBeforeAcquisitionCheckBox = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionTrackBeforeAcquisitionCheckBox);

        /// <summary>
        /// Part of the Automation id for the DataAcquisitionFocusBeforeAcquisition CheckBox element
        /// </summary>
        public const string DataAcquisitionFocusBeforeAcquisitionCheckBox = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionFocusBeforeAcquisitionCheckBox);

        /// <summary>
        /// Part of the Automation id for the UsePredictionsStackPanel element
        /// </summary>
        public const string DataAcquisitionUsePredictionsStackPanel = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionUsePredictionsStackPanel);

        /// <summary>
        /// Part of the Automation id for the UsePredictionsCheckBox element
        /// </summary>
        public const string DataAcquisitionUsePredictionsCheckBox = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionUsePredictionsCheckBox);

        /// <summary>
        /// Part of the Automation id for the UsePredictionsComboBox element
        /// </summary>
        public const string DataAcquisitionUsePredictionsComboBox = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionUsePredictionsComboBox);

        /// <summary>
        /// Part of the Automation id for the DataAcquisitionCorrectionsParametersRibbonGroup PopUp button element
        /// </summary>
        public const string DataAcquisitionCorrectionsParametersRibbonGroupPopUpButton = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionCorrectionsParametersRibbonGroupPopUpButton);

        /// <summary>
        /// Part of the Automation id for the DataAcquisitionTrackingPeriodTextBox TextBox element
        /// </summary>
        public const string DataAcquisitionTrackingPeriodTextBox = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionTrackingPeriodTextBox);

        /// <summary>
        /// Part of the Automation id for the DataAcquisitionHighAngleTrackingPeriodTextBox TextBox element
        /// </summary>
        public const string DataAcquisitionHighAngleTrackingPeriodTextBox = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionHighAngleTrackingPeriodTextBox);

        /// <summary>
        /// Part of the Automation id for the DataAcquisitionTrackAfterAcquisitionCheckBox CheckBox element
        /// </summary>
        public const string DataAcquisitionTrackAfterAcquisitionCheckBox = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionTrackAfterAcquisitionCheckBox);

        /// <summary>
        /// Part of the Automation id for the DataAcquisitionSwitchTrackingAngle TextBox element
        /// </summary>
        public const string DataAcquisitionSwitchTrackingAngleTextBox = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionSwitchTrackingAngleTextBox);

        /// <summary>
        /// Part of the Automation id for the DataAcquisitionFocusPeriodTextBox TextBox element
        /// </summary>
        public const string DataAcquisitionFocusPeriodTextBox = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionFocusPeriodTextBox);

        /// <summary>
        /// Part of the Automation id for the DataAcquisitionSwitchFocusAngleTextBox TextBox element
        /// </summary>
        public const string DataAcquisitionSwitchFocusAngleTextBox = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionSwitchFocusAngleTextBox);

        /// <summary>
        /// Part of the Automation id for the DataAcquisitionHighAngleFocusPeriodTextBox TextBox element
        /// </summary>
        public const string DataAcquisitionHighAngleFocusPeriodTextBox = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionHighAngleFocusPeriodTextBox);

        /// <summary>
        /// Part of the Automation id for the DataAcquisitionHolderCalibrationHolderPredictionGroupBox element
        /// </summary>
        public const string DataAcquisitionHolderCalibrationHolderPredictionGroupBox = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionHolderCalibrationHolderPredictionGroupBox);

        /// <summary>
        /// Part of the Automation id for the DataAcquisitionHolderCalibrationCurrentHolderTypeTextBox element
        /// </summary>
        public const string DataAcquisitionHolderCalibrationCurrentHolderTypeTextBox = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionHolderCalibrationCurrentHolderTypeTextBox);

        /// <summary>
        /// Part of the Automation id for the DataAcquisitionHolderCalibrationTiltStepTextBox element
        /// </summary>
        public const string DataAcquisitionHolderCalibrationTiltStepTextBox = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionHolderCalibrationTiltStepTextBox);

        /// <summary>
        /// Part of the Automation id for the DataAcquisitionHolderCalibrationCalibrateButton element
        /// </summary>
        public const string DataAcquisitionHolderCalibrationCalibrateButton = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionHolderCalibrationCalibrateButton);

        /// <summary>
        /// Part of the Automation id for the DataAcquisitionHolderCalibrationCompareButton element
        /// </summary>
        public const string DataAcquisitionHolderCalibrationCompareButton = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionHolderCalibrationCompareButton);

        /// <summary>
        /// Part of the Automation id for the DataAcquisitionHolderCalibrationViewButton element
        /// </summary>
        public const string DataAcquisitionHolderCalibrationViewButton = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionHolderCalibrationViewButton);

        /// <summary>
        /// Part of the Automation id for the AdjustZeroLossPeakStackPanel element
        /// </summary>
        public const string DataAcquisitionAdjustZeroLossPeakStackPanel = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionAdjustZeroLossPeakStackPanel);

        /// <summary>
        /// Part of the Automation id for the AdjustZeroLossPeakCheckBox element
        /// </summary>
        public const string DataAcquisitionAdjustZeroLossPeakCheckBox = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionAdjustZeroLossPeakCheckBox);

        /// <summary>
        /// Part of the Automation id for the AdjustZeroLossPeakComboBox element
        /// </summary>
        public const string DataAcquisitionAdjustZeroLossPeakComboBox = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionAdjustZeroLossPeakComboBox);

        /// <summary>
        /// Part of the Automation id for the DataAcquisitionDistributeDoseCheckBox element
        /// </summary>
        public const string DataAcquisitionDistributeDoseCheckBox = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionDistributeDoseCheckBox);

        /// <summary>
        /// Part of the Automation id for the DataAcquisitionAdvancedItemsControl element
        /// </summary>
        public const string DataAcquisitionAdvancedItemsControl = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionAdvancedItemsControl);

        /// <summary>
        /// Part of the Automation id for the DataAcquisitionAdjustExposureTimeCheckBox element
        /// </summary>
        public const string DataAcquisitionAdjustExposureTimeCheckBox = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionAdjustExposureTimeCheckBox);

        /// <summary>
        /// Part of the Automation id for the DataAcquisitionAdvancedParametersRibbonGroup PopUp button element
        /// </summary>
        public const string DataAcquisitionAdvancedParametersRibbonGroupPopUpButton = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionAdvancedParametersRibbonGroupPopUpButton);

        /// <summary>
        /// Part of the Automation id for the DataAcquisitionAdvancedParametersRibbonGroupPopup element
        /// </summary>
        public const string DataAcquisitionAdvancedRibbonGroupPopup = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionAdvancedRibbonGroupPopup);

        /// <summary>
        /// Part of the Automation id for the DataAcquisitionAdjustExposureTimeGroupBox element
        /// </summary>
        public const string DataAcquisitionAdjustExposureTimeGroupBox = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionAdjustExposureTimeGroupBox);

        /// <summary>
        /// Part of the Automation id for the DataAcquisitionAdjustExposureTimeTextBox element
        /// </summary>
        public const string DataAcquisitionAdjustExposureTimeTextBox = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionAdjustExposureTimeTextBox);

        /// <summary>
        /// Part of the Automation id for the DataAcquisitionMeasureButton element
        /// </summary>
        public const string DataAcquisitionMeasureButton = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionMeasureButton);

        /// <summary>
        /// Part of the Automation id for the DataAcquisitionAutoZeroLossPeriodicityGroupBox element
        /// </summary>
        public const string DataAcquisitionAutoZeroLossPeriodicityGroupBox = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionAutoZeroLossPeriodicityGroupBox);

        /// <summary>
        /// Part of the Automation id for the DataAcquisitionAutoZeroLossPeriodicityTextBox element
        /// </summary>
        public const string DataAcquisitionAutoZeroLossPeriodicityTextBox = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionAutoZeroLossPeriodicityTextBox);

        #endregion

        #region DataAcquisitionExecutionRibbonGroup

        /// <summary>
        /// Part of the Automation id for the StopAfterPosition toggle button element
        /// </summary>
        public const string DataAcquisitionStopAfterPositionToggleButton = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionStopAfterPositionToggleButton);

        /// <summary>
        /// Part of the Automation id for the ResumeDarAcquisition button element
        /// </summary>
        public const string DataAcquisitionResumeButton = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionResumeButton);

        /// <summary>
        /// Part of the Automation id for the PauseDarAcquisition button element
        /// </summary>
        public const string DataAcquisitionPauseButton = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionPauseButton);

        /// <summary>
        /// Part of the Automation id for the StopDarAcquisition button element
        /// </summary>
        public const string DataAcquisitionStopButton = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionStopButton);

        /// <summary>
        /// Part of the Automation id for the StartDarAcquisition button element
        /// </summary>
        public const string DataAcquisitionStartButton = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionStartButton);

        /// <summary>
        /// Part of the Automation id for the DataAcquisitionUseDynamicFocusDefocusTextBox element
        /// </summary>
        public const string DataAcquisitionUseDynamicFocusDefocusTextBox = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionUseDynamicFocusDefocusTextBox);

        /// <summary>
        /// Part of the Automation id for the DataAcquisitionUseDynamicFocusItemsControl element
        /// </summary>
        public const string DataAcquisitionUseDynamicFocusItemsControl = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionUseDynamicFocusItemsControl);

        /// <summary>
        /// Part of the Automation id for the DataAcquisitionUseDynamicFocusCheckBox element
        /// </summary>
        public const string DataAcquisitionUseDynamicFocusCheckBox = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionUseDynamicFocusCheckBox);

        #endregion

        #region EdsParametersRibbonGroup

        /// <summary>
        /// Part of the Automation id for the EDSParametersRibbonGroupPopup view element.
        /// </summary>
        public const string DataAcquisitionEdsParametersRibbonGroupPopup = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionEdsParametersRibbonGroupPopup);

        /// <summary>
        /// Part of the Automation id for the EDSAcquisitionPeriod TextBox element
        /// </summary>
        public const string DataAcquisitionEdsAcquisitionPeriodTextBox = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionEdsAcquisitionPeriodTextBox);

        /// <summary>
        /// Part of the Automation id for the EDSParameters ribbon group view element
        /// </summary>
        public const string DataAcquisitionEdsParametersRibbonGroupView = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionEdsParametersRibbonGroupView);

        /// <summary>
        /// Part of the Automation id for the DataAcquisitionParameters ribbon group pop up button view element
        /// </summary>
        public const string DataAcquisitionEdsParametersRibbonGroupPopUpButton = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionEdsParametersRibbonGroupPopUpButton);

        /// <summary>
        /// Part of the Automation id for the DataAcquisitionParameters EDSGrid view element
        /// </summary>
        public const string DataAcquisitionEdsParametersEDSGrid = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionEdsParametersEDSGrid);

        /// <summary>
        /// Part of the Automation id for the DataAcquisitionParameters EnableEDS check box view element
        /// </summary>
        public const string DataAcquisitionEdsParametersEnableEDSCheckBox = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionEdsParametersEnableEDSCheckBox);

        /// <summary>
        /// Part of the Automation id for the DataAcquisitionParameters Integrated check box view element
        /// </summary>
        public const string DataAcquisitionEdsParametersIntegratedCheckBox = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionEdsParametersIntegratedCheckBox);

        /// <summary>
        /// Part of the Automation id for the DataAcquisitionParameters Deconvoluted check box view element
        /// </summary>
        public const string DataAcquisitionEdsParametersDeconvolutedCheckBox = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionEdsParametersDeconvolutedCheckBox);

        /// <summary>
        /// Part of the Automation id for the DataAcquisitionParameters WeightPercent check box view element
        /// </summary>
        public const string DataAcquisitionEdsParametersWeightPercentCheckBox = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionEdsParametersWeightPercentCheckBox);

        /// <summary>
        /// Part of the Automation id for the DataAcquisitionParameters AtomicPercent check box view element
        /// </summary>
        public const string DataAcquisitionEdsParametersAtomicPercentCheckBox = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionEdsParametersAtomicPercentCheckBox);

        #endregion

        #region DataAcquisitionPhasePlateParametersRibbonGroup

        /// <summary>
        /// Part of the Automation id for the PhasePlateRibbonGroup view element
        /// </summary>
        public const string DataAcquisitionPhasePlateRibbonGroupView = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionPhasePlateRibbonGroupView);

        /// <summary>
        /// Part of the Automation id for the DataAcquisitionPhasePlateParameters ribbon group pop up button view element
        /// </summary>
        public const string DataAcquisitionPhasePlateParametersRibbonGroupPopUpButton = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionPhasePlateParametersRibbonGroupPopUpButton);

        /// <summary>
        /// Part of the Automation id for the DataAcquisitionPhasePlate UsePhasePlate grid.
        /// </summary>
        public const string DataAcquisitionUsePhasePlateGrid = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionUsePhasePlateGrid);

        /// <summary>
        /// Part of the Automation id for the DataAcquisitionParameters UsePhasePlate check box view element
        /// </summary>
        public const string DataAcquisitionUsePhasePlateCheckBox = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionUsePhasePlateCheckBox);

        /// <summary>
        /// Part of the Automation id for the DataAcquisitionUsePhasePlate ActivationTime text box view element
        /// </summary>
        public const string DataAcquisitionActivationTimeTextBox = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionActivationTimeTextBox);

        /// <summary>
        /// Part of the Automation id for the DataAcquisitionUsePhasePlate UseNewPhasePlate combo box view element
        /// </summary>
        public const string DataAcquisitionUseNewPhasePlateComboBox = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionUseNewPhasePlateComboBox);

        /// <summary>
        /// Part of the Automation id for the DataAcquisitionPhasePlateParametersRibbonGroupPopup
        /// </summary>
        public const string DataAcquisitionPhasePlateRibbonGroupPopup = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionPhasePlateRibbonGroupPopup);

        /// <summary>
        /// Part of the Automation id for the DataAcquisitionActivationGroupBox
        /// </summary>
        public const string DataAcquisitionActivationGroupBox = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionActivationGroupBox);

        /// <summary>
        /// Part of the Automation id for the DataAcquisitionActivationAccelerateCheckBox
        /// </summary>
        public const string DataAcquisitionActivationAccelerateCheckBox = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionActivationAccelerateCheckBox);

        /// <summary>
        /// Part of the Automation id for the DataAcquisitionActivationAccelerateFactorTextBox
        /// </summary>
        public const string DataAcquisitionActivationAccelerateFactorTextBox = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionActivationAccelerateFactorTextBox);

        /// <summary>
        /// Part of the Automation id for the DataAcquisitionPhasePlateActivationPeriodTextBox
        /// </summary>
        public const string DataAcquisitionActivationPeriodTextBox = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionActivationPeriodTextBox);

        /// <summary>
        /// Part of the Automation id for the DataAcquisitionPhasePlateConditioningGroupBox
        /// </summary>
        public const string DataAcquisitionConditioningGroupBox = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionConditioningGroupBox);

        /// <summary>
        /// Part of the Automation id for the DataAcquisitionPhasePlateConditioningTimeTextBox
        /// </summary>
        public const string DataAcquisitionConditioningTimeTextBox = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionConditioningTimeTextBox);

        /// <summary>
        /// Part of the Automation id for the DataAcquisitionPhasePlateConditioningPeriodTextBox
        /// </summary>
        public const string DataAcquisitionConditioningPeriodTextBox = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionConditioningPeriodTextBox);

        #endregion

        /// <summary>
        /// Part of the Automation id for the DataAcquisitionOutputRibbonGroup element
        /// </summary>
        public const string DataAcquisitionOutputRibbonGroupView = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionOutputRibbonGroupView);

        /// <summary>
        /// Part of the Automation id for the OptionsRibbonGroup element
        /// </summary>
        public const string DataAcquisitionOptionsRibbonGroupView = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionOptionsRibbonGroupView);

        /// <summary>
        /// Part of the Automation id for the CloseColValvesOnCompletion toggle button element
        /// </summary>
        public const string DataAcquisitionCloseColValvesToggleButton = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionCloseColValvesToggleButton);

        /// <summary>
        /// Part of the Automation id for the SwitchOffEmissionOnCompletion toggle button element
        /// </summary>
        public const string DataAcquisitionSwitchOffEmissionToggleButton = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionSwitchOffEmissionToggleButton);

        /// <summary>
        /// Part of the Automation id for the SkipEucentricAlignment toggle button element.
        /// </summary>
        public const string DataAcquisitionSkipEucentricToggleButton = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionSkipEucentricToggleButton);

        /// <summary>
        /// Part of the Automation id for the SkipHighMagnificationCentering toggle button element.
        /// </summary>
        public const string DataAcquisitionSkipHighMagnificationCenteringToggleButton = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionSkipHighMagnificationCenteringToggleButton);

        /// <summary>
        /// Part of the Automation id for the DataAcquisitionMotionCorrectionSize ComboBox element
        /// </summary>
        public const string DataAcquisitionMotionCorrectionSizeComboBox = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionMotionCorrectionSizeComboBox);

        /// <summary>
        /// Part of the Automation id for the PauseAfterTiltOnCompletion toggle button element
        /// </summary>
        public const string DataAcquisitionPauseAfterTiltToggleButton = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionPauseAfterTiltToggleButton);

        /// <summary>
        /// Part of the Automation id for the AdditionalDetectorsRibbonGroup view element.
        /// </summary>
        public const string DataAcquisitionAdditionalDetectorsRibbonGroupView = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionAdditionalDetectorsRibbonGroupView);

        /// <summary>
        /// Part of the Automation id for the AdditionalDetector ListBox element.
        /// </summary>
        public const string DataAcquisitionAdditionalDetectorsListBox = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionAdditionalDetectorsListBox);

        /// <summary>
        /// Part of the Automation id for the SkipPosition button element
        /// </summary>
        public const string DataAcquisitionSkipPositionButton = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionSkipPositionButton);

        /// <summary>
        /// Part of the Automation id for the EstimatedTime ribbon group view element
        /// </summary>
        public const string DataAcquisitionEstimatedTimeRibbonGroupView = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionEstimatedTimeRibbonGroupView);

        /// <summary>
        /// Part of the Automation id for the EstimatedTime button element
        /// </summary>
        public const string DataAcquisitionEstimatedTimeButton = nameof(TomographyAutomationIdentifiers) + nameof(DataAcquisitionEstimatedTimeButton);

        #endregion

        #region SessionSetup

        /// <summary>
        /// Part of the Automation id for the NewSessionRibbonButton element
        /// </summary>
        public const string SessionSetupNewSessionRibbonButton = nameof(TomographyAutomationIdentifiers) + nameof(SessionSetupNewSessionRibbonButton);

        /// <summary>
        /// Part of the Automation id for the LoadSessionRibbonButton element
        /// </summary>
        public const string SessionSetupLoadSessionRibbonButton = nameof(TomographyAutomationIdentifiers) + nameof(SessionSetupLoadSessionRibbonButton);

        /// <summary>
        /// Part of the Automation id for the Name TextBox element
        /// </summary>
        public const string SessionSetupNameTextBox = nameof(TomographyAutomationIdentifiers) + nameof(SessionSetupNameTextBox);

        /// <summary>
        /// Part of the Automation id for the SessionTypeListBox element
        /// </summary>
        public const string SessionSetupSessionTypeListBox = nameof(TomographyAutomationIdentifiers) + nameof(SessionSetupSessionTypeListBox);

        /// <summary>
        /// Part of the Automation id for the SessionTypeItem element
        /// </summary>
        public const string SessionSetupSessionTypeItemStringFormat = nameof(TomographyAutomationIdentifiers) + "SessionSetupSessionType{0}Item";

        /// <summary>
        /// Part of the Automation id for the Description TextBox element
        /// </summary>
        public const string SessionSetupDescriptionTextBox = nameof(TomographyAutomationIdentifiers) + nameof(SessionSetupDescriptionTextBox);

        /// <summary>
        /// Part of the Automation id for the IsSlabLikeSample radio button element
        /// </summary>
        public const string SessionSetupSampleTypeSlabLikeRadioButton = nameof(TomographyAutomationIdentifiers) + nameof(SessionSetupSampleTypeSlabLikeRadioButton);

        /// <summary>
        /// Part of the Automation id for the IsRodLikeSample radio button element
        /// </summary>
        public const string SessionSetupSampleTypeRodLikeRadioButton = nameof(TomographyAutomationIdentifiers) + nameof(SessionSetupSampleTypeRodLikeRadioButton);

        /// <summary>
        /// Part of the Automation id for the Batch check box element
        /// </summary>
        public const string SessionSetupBatchCheckBox = nameof(TomographyAutomationIdentifiers) + nameof(SessionSetupBatchCheckBox);

        /// <summary>
        /// Part of the Automation id for the LowDose check box element
        /// </summary>
        public const string SessionSetupLowDoseCheckBox = nameof(TomographyAutomationIdentifiers) + nameof(SessionSetupLowDoseCheckBox);

        /// <summary>
        /// Part of the Automation id for the Helical check box element
        /// </summary>
        public const string SessionSetupHelicalCheckBox = nameof(TomographyAutomationIdentifiers) + nameof(SessionSetupHelicalCheckBox);

        /// <summary>
        /// Part of the Automation id for the DoseFractionsMrcFormat radio button element
        /// </summary>
        public const string SessionSetupDoseFractionsMrcFormatRadioButton = nameof(TomographyAutomationIdentifiers) + nameof(SessionSetupDoseFractionsMrcFormatRadioButton);

        /// <summary>
        /// Part of the Automation id for the DoseFractionsTiffFormat radio button element
        /// </summary>
        public const string SessionSetupDoseFractionsTiffFormatRadioButton = nameof(TomographyAutomationIdentifiers) + nameof(SessionSetupDoseFractionsTiffFormatRadioButton);

        /// <summary>
        /// Part of the Automation id for the StorageFolderPath TextBox element
        /// </summary>
        public const string SessionSetupStorageFolderPathTextBox = nameof(TomographyAutomationIdentifiers) + nameof(SessionSetupStorageFolderPathTextBox);

        /// <summary>
        /// Part of the Automation id for the Browse button element
        /// </summary>
        public const string SessionSetupBrowseButton = nameof(TomographyAutomationIdentifiers) + nameof(SessionSetupBrowseButton);

        /// <summary>
        /// Part of the Automation id for the OpenFolderButton button element
        /// </summary>
        public const string SessionSetupOpenFolderButton = nameof(TomographyAutomationIdentifiers) + nameof(SessionSetupOpenFolderButton);

        /// <summary>
        /// Part of the Automation id for the EmailRecipients TextBox element
        /// </summary>
        public const string SessionSetupEmailRecipientsTextBox = nameof(TomographyAutomationIdentifiers) + nameof(SessionSetupEmailRecipientsTextBox);

        /// <summary>
        /// Part of the Automation id for the SendEmailAfterDataAcquisition check box element
        /// </summary>
        public const string SessionSetupSendEmailAfterDataAcquisitionCheckBox = nameof(TomographyAutomationIdentifiers) + nameof(SessionSetupSendEmailAfterDataAcquisitionCheckBox);

        /// <summary>
        /// Part of the Automation id for the EnableLamellaWorkflow check box element
        /// </summary>
        public const string SessionSetupLamellaWorkflowCheckbox = nameof(TomographyAutomationIdentifiers) + nameof(SessionSetupLamellaWorkflowCheckbox);

        /// <summary>
        /// Part of the Automation id for the TestEmail button element
        /// </summary>
        public const string SessionSetupTestEmailButton = nameof(TomographyAutomationIdentifiers) + nameof(SessionSetupTestEmailButton);

        /// <summary>
        /// Part of the Automation id for the Apply button element
        /// </summary>
        public const string SessionSetupApplyButton = nameof(TomographyAutomationIdentifiers) + nameof(SessionSetupApplyButton);

        #endregion

        #region TileSet

        #region TileSetAcquisition

        /// <summary>
        /// Part of the Automation id for the AcquisitionRibbonGroup view element
        /// </summary>
        public const string TileSetAcquisitionRibbonGroupView = nameof(TomographyAutomationIdentifiers) + nameof(TileSetAcquisitionRibbonGroupView);

        /// <summary>
        /// Part of the Automation id for the ParametersRibbonGroup PopUp button element
        /// </summary>
        public const string TileSetParametersRibbonGroupPopUpButton = nameof(TomographyAutomationIdentifiers) + nameof(TileSetParametersRibbonGroupPopUpButton);

        /// <summary>
        /// Part of the Automation id for the AcquireAtlas button
        /// </summary>
        public const string TileSetAcquireAtlasButton = nameof(TomographyAutomationIdentifiers) + nameof(TileSetAcquireAtlasButton);

        /// <summary>
        /// Part of the Automation id for the Acquire OverviewImage button
        /// </summary>
        public const string TileSetAcquireOverviewImageButton = nameof(TomographyAutomationIdentifiers) + nameof(TileSetAcquireOverviewImageButton);

        /// <summary>
        /// Part of the Automation id for the Acquire SearchTileset button
        /// </summary>
        public const string TileSetAcquireSearchTileSetButton = nameof(TomographyAutomationIdentifiers) + nameof(TileSetAcquireSearchTileSetButton);

        #endregion

        #region TileSetParametersRibbonGroup

        /// <summary>
        /// Part of the Automation id for the ParametersRibbonGroup view element
        /// </summary>
        public const string TileSetParametersRibbonGroupView = nameof(TomographyAutomationIdentifiers) + nameof(TileSetParametersRibbonGroupView);

        /// <summary>
        /// Part of the Automation id for the ParametersRibbonGroup pop-up
        /// </summary>
        public const string TileSetParametersRibbonGroupPopup = nameof(TomographyAutomationIdentifiers) + nameof(TileSetParametersRibbonGroupPopup);

        /// <summary>
        /// Part of the Automation id for the GridWidth TextBox element
        /// </summary>
        public const string TileSetParametersGridWidthTextBox = nameof(TomographyAutomationIdentifiers) + nameof(TileSetParametersGridWidthTextBox);

        /// <summary>
        /// Part of the Automation id for the GridHeight TextBox element
        /// </summary>
        public const string TileSetParametersGridHeightTextBox = nameof(TomographyAutomationIdentifiers) + nameof(TileSetParametersGridHeightTextBox);

        /// <summary>
        /// Part of the Automation id for the UseImageBeamShift check box element
        /// </summary>
        public const string TileSetParametersUseImageBeamShiftCheckBox = nameof(TomographyAutomationIdentifiers) + nameof(TileSetParametersUseImageBeamShiftCheckBox);

        #endregion

        #region TileSetAcquisitionQueueRibbonGroup

        /// <summary>
        /// Part of the Automation id for the QueueRibbonGroup view element
        /// </summary>
        public const string TileSetQueueRibbonGroupView = nameof(TomographyAutomationIdentifiers) + nameof(TileSetQueueRibbonGroupView);

        /// <summary>
        /// Part of the Automation id for the TileSetCloseCOLValves toggle button element.
        /// </summary>
        public const string TileSetCloseColValvesToggleButton = nameof(TomographyAutomationIdentifiers) + nameof(TileSetCloseColValvesToggleButton);

        /// <summary>
        /// Part of the Automation id for the TileSetAddToQueue ribbon button element.
        /// </summary>
        public const string TileSetAddToQueueRibbonButton = nameof(TomographyAutomationIdentifiers) + nameof(TileSetAddToQueueRibbonButton);

        /// <summary>
        /// Part of the Automation id for the TileSetStartQueue ribbon button element.
        /// </summary>
        public const string TileSetStartQueueRibbonButton = nameof(TomographyAutomationIdentifiers) + nameof(TileSetStartQueueRibbonButton);

        /// <summary>
        /// Part of the Automation id for the TileSetResumeTileSetAcquisition ribbon resume element
        /// </summary>
        public const string TileSetResumeTileSetAcquisitionRibbonButton = nameof(TomographyAutomationIdentifiers) + nameof(TileSetResumeTileSetAcquisitionRibbonButton);

        /// <summary>
        /// Part of the Automation id for the TileSetPauseTileSetAcquisition ribbon pause element
        /// </summary>
        public const string TileSetPauseTileSetAcquisitionRibbonButton = nameof(TomographyAutomationIdentifiers) + nameof(TileSetPauseTileSetAcquisitionRibbonButton);

        /// <summary>
        /// Part of the Automation id for the TileSetStopTileSetAcquisition ribbon stop element
        /// </summary>
        public const string TileSetStopTileSetAcquisitionRibbonButton = nameof(TomographyAutomationIdentifiers) + nameof(TileSetStopTileSetAcquisitionRibbonButton);

        /// <summary>
        /// Part of the Automation id for the TileSetToggleView ribbon toggle view element
        /// </summary>
        public const string TileSetToggleViewRibbonButton = nameof(TomographyAutomationIdentifiers) + nameof(TileSetToggleViewRibbonButton);

        /// <summary>
        /// Part of the Automation id for the TileSetSwitchOffEmission toggle button element
        /// </summary>
        public const string TileSetSwitchOffEmissionToggleButton = nameof(TomographyAutomationIdentifiers) + nameof(TileSetSwitchOffEmissionToggleButton);

        /// <summary>
        /// Part of the Automation id for the TileSetGrid showing the star rating.
        /// </summary>
        public const string TileSetHeaderStarRating = nameof(TomographyAutomationIdentifiers) + nameof(TileSetHeaderStarRating);

        /// <summary>
        /// Part of the Automation id for the TileSetGrid showing the TileSet ID.
        /// </summary>
        public const string TileSetHeaderTileSetId = nameof(TomographyAutomationIdentifiers) + nameof(TileSetHeaderTileSetId);

        /// <summary>
        /// Used for getting automation ids of AUTO LAMELLA stage ribbon group view.
        /// </summary>
        public const string LamellaRibbonGroupView = nameof(TomographyAutomationIdentifiers) + nameof(LamellaRibbonGroupView);

        /// <summary>
        /// Used for getting automation ids of AUTO LAMELLA stage click through sync maps toggle button.
        /// </summary>
        public const string LamellaAutoSyncMapsDataToggleButton = nameof(TomographyAutomationIdentifiers) + nameof(LamellaAutoSyncMapsDataToggleButton);

        /// <summary>
        /// Used for getting automation ids of AUTO LAMELLA stage define orientation button
        /// </summary>
        public const string LamellaDefineOrientationButton = nameof(TomographyAutomationIdentifiers) + nameof(LamellaDefineOrientationButton);

        /// <summary>
        /// Used for getting automation ids of AUTO LAMELLA stage confirm orientation button
        /// </summary>
        public const string LamellaConfirmOrientationButton = nameof(TomographyAutomationIdentifiers) + nameof(LamellaConfirmOrientationButton);

        /// <summary>
        /// Used for getting automation ids of AUTO LAMELLA stage confirm orientation menu item
        /// </summary>
        public const string LamellaConfirmOrientationMenuItem = nameof(TomographyAutomationIdentifiers) + nameof(LamellaConfirmOrientationMenuItem);

        /// <summary>
        /// Used for getting automation ids of AUTO LAMELLA stage reset orientation menu item
        /// </summary>
        public const string LamellaResetOrientationMenuItem = nameof(TomographyAutomationIdentifiers) + nameof(LamellaResetOrientationMenuItem);

        /// <summary>
        /// Part of the Automation id for the revisit tile set button element of the tile set grid.
        /// </summary>
        public const string TileSetRevisitTileSetButton = nameof(TomographyAutomationIdentifiers) + nameof(TileSetRevisitTileSetButton);

        /// <summary>
        /// Part of the Automation id for the acquire tile set button element of the tile set grid.
        /// </summary>
        public const string TileSetAcquireTileSetButton = nameof(TomographyAutomationIdentifiers) + nameof(TileSetAcquireTileSetButton);

        /// <summary>
        /// Part of the Automation id for the edit tile set button element of the tile set grid.
        /// </summary>
        public const string TileSetEditTileSetButton = nameof(TomographyAutomationIdentifiers) + nameof(TileSetEditTileSetButton);

        /// <summary>
        /// Part of the Automation id for the delete tile set button element of the tile set grid.
        /// </summary>
        public const string TileSetDeleteTileSetButton = nameof(TomographyAutomationIdentifiers) + nameof(TileSetDeleteTileSetButton);

        /// <summary>
        /// Part of the Automation id for the move to top button element of the tile set grid.
        /// </summary>
        public const string TileSetMoveToTopTileSetListButton = nameof(TomographyAutomationIdentifiers) + nameof(TileSetMoveToTopTileSetListButton);

        /// <summary>
        /// Part of the Automation id for the move up button element of the tile set grid.
        /// </summary>
        public const string TileSetMoveUpTileSetListButton = nameof(TomographyAutomationIdentifiers) + nameof(TileSetMoveUpTileSetListButton);

        /// <summary>
        /// Part of the Automation id for the move down button element of the tile set grid.
        /// </summary>
        public const string TileSetMoveDownTileSetListButton = nameof(TomographyAutomationIdentifiers) + nameof(TileSetMoveDownTileSetListButton);

        /// <summary>
        /// Part of the Automation id for the move to bottom button element of the tile set grid.
        /// </summary>
        public const string TileSetMoveToBottomTileSetListButton = nameof(TomographyAutomationIdentifiers) + nameof(TileSetMoveToBottomTileSetListButton);

        /// <summary>
        /// Part of the Automation id for the revisit tile set context menu item.
        /// </summary>
        public const string TileSetGridRevisitTileSetContextMenuItem = nameof(TomographyAutomationIdentifiers) + nameof(TileSetGridRevisitTileSetContextMenuItem);

        /// <summary>
        /// Part of the Automation id for the acquire tile set context menu item.
        /// </summary>
        public const string TileSetGridAcquireTileSetContextMenuItem = nameof(TomographyAutomationIdentifiers) + nameof(TileSetGridAcquireTileSetContextMenuItem);

        /// <summary>
        /// Part of the Automation id for the edit tile set context menu item.
        /// </summary>
        public const string TileSetGridEditTileSetContextMenuItem = nameof(TomographyAutomationIdentifiers) + nameof(TileSetGridEditTileSetContextMenuItem);

        /// <summary>
        /// Part of the Automation id for the delete tile set context menu item.
        /// </summary>
        public const string TileSetGridDeleteTileSetContextMenuItem = nameof(TomographyAutomationIdentifiers) + nameof(TileSetGridDeleteTileSetContextMenuItem);

        /// <summary>
        /// Part of the Automation id for the move to top context menu item.
        /// </summary>
        public const string TileSetGridMoveToTopTileSetContextMenuItem = nameof(TomographyAutomationIdentifiers) + nameof(TileSetGridMoveToTopTileSetContextMenuItem);

        /// <summary>
        /// Part of the Automation id for the move up context menu item.
        /// </summary>
        public const string TileSetGridMoveUpTileSetContextMenuItem = nameof(TomographyAutomationIdentifiers) + nameof(TileSetGridMoveUpTileSetContextMenuItem);

        /// <summary>
        /// Part of the Automation id for the move down context menu item.
        /// </summary>
        public const string TileSetGridMoveDownTileSetContextMenuItem = nameof(TomographyAutomationIdentifiers) + nameof(TileSetGridMoveDownTileSetContextMenuItem);

        /// <summary>
        /// Part of the Automation id for the move to bottom context menu item.
        /// </summary>
        public const string TileSetGridMoveToBottomTileSetContextMenuItem = nameof(TomographyAutomationIdentifiers) + nameof(TileSetGridMoveToBottomTileSetContextMenuItem);

        /// <summary>
        /// Part of the Automation id for the outline rectangle of the ResizeControl of the tile selection image of Tileset Acquisition.
        /// </summary>
        public const string TileSetResizeControlOutlineRectangle = nameof(TomographyAutomationIdentifiers) + nameof(TileSetResizeControlOutlineRectangle);

        /// <summary>
        /// Part of the Automation id for the ResizeRectangle of the ResizeControl of the tile selection image of Tileset Acquisition.
        /// </summary>
        public const string TileSetResizeRectangle = nameof(TomographyAutomationIdentifiers) + nameof(TileSetResizeRectangle);

        #endregion TileSetAcquisition

        #endregion TileSet

        #region MoviePlayer

        /// <summary>
        /// Part of the Automation id for the button to open an image.
        /// </summary>
        public const string MoviePlayerOpenImageButton = nameof(TomographyAutomationIdentifiers) + nameof(MoviePlayerOpenImageButton);

        /// <summary>
        /// Part of the Automation id for the button to abort loading an image.
        /// </summary>
        public const string MoviePlayerAbortLoadingButton = nameof(TomographyAutomationIdentifiers) + nameof(MoviePlayerAbortLoadingButton);

        /// <summary>
        /// Part of the Automation id for the button to play an image.
        /// </summary>
        public const string MoviePlayerPlayButton = nameof(TomographyAutomationIdentifiers) + nameof(MoviePlayerPlayButton);

        /// <summary>
        /// Part of the Automation id for the button to stop playing an image.
        /// </summary>
        public const string MoviePlayerStopButton = nameof(TomographyAutomationIdentifiers) + nameof(MoviePlayerStopButton);

        /// <summary>
        /// Part of the Automation id for the button to repeat an image.
        /// </summary>
        public const string MoviePlayerRepeatButton = nameof(TomographyAutomationIdentifiers) + nameof(MoviePlayerRepeatButton);

        /// <summary>
        /// Part of the Automation id for the button to bounce an image.
        /// </summary>
        public const string MoviePlayerBounceButton = nameof(TomographyAutomationIdentifiers) + nameof(MoviePlayerBounceButton);

        /// <summary>
        /// Part of the Automation id for the button to export a video.
        /// </summary>
        public const string MoviePlayerExportVideoButton = nameof(TomographyAutomationIdentifiers) + nameof(MoviePlayerExportVideoButton);

        /// <summary>
        /// Part of the automation id for the inspection slider
        /// </summary>
        public const string MoviePlayerInspectionSlider = nameof(TomographyAutomationIdentifiers) + nameof(MoviePlayerInspectionSlider);

        #endregion MoviePlayer

        #region SampleSelection

        /// <summary>
        /// Part of the automation id for the Sample card.
        /// </summary>
        public const string SampleSelectionSampleCard = nameof(TomographyAutomationIdentifiers) + nameof(SampleSelectionSampleCard);

        /// <summary>
        /// Part of the automation id for the image preview on the Sample card.
        /// </summary>
        public const string SampleSelectionSampleCardImagePreview = nameof(TomographyAutomationIdentifiers) + nameof(SampleSelectionSampleCardImagePreview);

        /// <summary>
        /// Part of the automation id for the Tile Set summary label on the Sample card.
        /// </summary>
        public const string SampleSelectionSampleCardTileSetSummaryLabel = nameof(TomographyAutomationIdentifiers) + nameof(SampleSelectionSampleCardTileSetSummaryLabel);

        /// <summary>
        /// Part of the automation id for the Positions summary label on the Sample card.
        /// </summary>
        public const string SampleSelectionSampleCardPositionsSummaryLabel = nameof(TomographyAutomationIdentifiers) + nameof(SampleSelectionSampleCardPositionsSummaryLabel);

        #endregion SampleSelection

        /// <summary>
        /// Part of the automation id for Image type switcher radio button
        /// </summary>
        public const string NavigationImageTypeSwitcherRadioButton = nameof(TomographyAutomationIdentifiers) + nameof(NavigationImageTypeSwitcherRadioButton);

        #region LegendPopOverControl

        /// <summary>
        /// Part of the automation id for Tilt Axis checkbox
        /// </summary>
        public const string LegendPopOverControlTiltAxisCheckBox = nameof(TomographyAutomationIdentifiers) + nameof(LegendPopOverControlTiltAxisCheckBox);

        /// <summary>
        /// Part of the automation id for Tile Selection checkbox
        /// </summary>
        public const string LegendPopOverControlTileSelectionCheckBox = nameof(TomographyAutomationIdentifiers) + nameof(LegendPopOverControlTileSelectionCheckBox);

        /// <summary>
        /// Part of the automation id for Image Center checkbox
        /// </summary>
        public const string LegendPopOverControlImageCenterCheckBox = nameof(TomographyAutomationIdentifiers) + nameof(LegendPopOverControlImageCenterCheckBox);

        /// <summary>
        /// Part of the automation id for Template Areas checkbox
        /// </summary>
        public const string LegendPopOverControlTemplateAreasCheckBox = nameof(TomographyAutomationIdentifiers) + nameof(LegendPopOverControlTemplateAreasCheckBox);

        /// <summary>
        /// Part of the automation id for Batch Positions checkbox
        /// </summary>
        public const string LegendPopOverControlBatchPositionsCheckBox = nameof(TomographyAutomationIdentifiers) + nameof(LegendPopOverControlBatchPositionsCheckBox);

        /// <summary>
        /// Part of the automation id for Tile Sets checkbox
        /// </summary>
        public const string LegendPopOverControlTileSetsCheckBox = nameof(TomographyAutomationIdentifiers) + nameof(LegendPopOverControlTileSetsCheckBox);

        /// <summary>
        /// Part of the automation id for Tile Set Rating checkbox
        /// </summary>
        public const string LegendPopOverControlTileSetRatingCheckBox = nameof(TomographyAutomationIdentifiers) + nameof(LegendPopOverControlTileSetRatingCheckBox);

        /// <summary>
        /// Part of the automation id for Tile Set Star Rating checkbox
        /// </summary>
        public const string LegendPopOverControlTileSetStarRating = nameof(TomographyAutomationIdentifiers) + nameof(LegendPopOverControlTileSetStarRating);

        /// <summary>
        /// Part of the automation id for Maps Areas checkbox
        /// </summary>
        public const string LegendPopOverControlMapsAreasCheckBox = nameof(TomographyAutomationIdentifiers) + nameof(LegendPopOverControlMapsAreasCheckBox);

        /// <summary>
        /// Part of the automation id for Exposure Area checkbox
        /// </summary>
        public const string LegendPopOverControlTemplateAreaExposureArea = nameof(TomographyAutomationIdentifiers) + nameof(LegendPopOverControlTemplateAreaExposureArea);

        /// <summary>
        /// Part of the automation id for Focus Area checkbox
        /// </summary>
        public const string LegendPopOverControlTemplateAreaFocusArea = nameof(TomographyAutomationIdentifiers) + nameof(LegendPopOverControlTemplateAreaFocusArea);

        /// <summary>
        /// Part of the automation id for Tracking Area checkbox
        /// </summary>
        public const string LegendPopOverControlTemplateAreaTrackingArea = nameof(TomographyAutomationIdentifiers) + nameof(LegendPopOverControlTemplateAreaTrackingArea);

        /// <summary>
        /// Part of the automation id for Condition Area checkbox
        /// </summary>
        public const string LegendPopOverControlTemplateAreaConditionArea = nameof(TomographyAutomationIdentifiers) + nameof(LegendPopOverControlTemplateAreaConditionArea);

        /// <summary>
        /// Part of the automation id for the legend pop-over toggle button. Unlike the other
        /// members, this value carries no class-name prefix, so it is exactly
        /// "LegendPopOverToggleButton". Tests and the control that sets this id must both use the
        /// same string, so changing the name or adding the prefix changes the id on both sides at
        /// once. Because it is a const, any assembly that uses it gets the value copied in at build
        /// time and must be rebuilt to see a change.
        /// </summary>
        public const string LegendPopOverToggleButton = nameof(LegendPopOverToggleButton);

        #endregion LegendPopOverControl
    }
}
