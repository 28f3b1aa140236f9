namespace UnifiedUI.Assets {
    /// <summary>
    /// Keys of the images in Images/Images.xaml: the ...Template keys are ControlTemplates, the
    /// ...Image keys are DrawingImages. The theme merges that dictionary, so FindResource finds them.
    /// </summary>
    public static class UUIImages {
        public const string ChevronDownTemplate = "chevron.down";
        public const string ChevronDownSmallTemplate = "chevron.down.small";
        public const string ChevronLeftTemplate = "chevron.left";
        public const string ChevronRightTemplate = "chevron.right";
        public const string ChevronUpTemplate = "chevron.up";
        public const string ChevronUpSmallTemplate = "chevron.up.small";
        public const string MessageImage = "message.img";
        public const string StatusDangerCircularColoredImage = "status.danger.circular.colored.img";
        public const string StatusSuccessCircularColoredImage = "status.success.circular.colored.img";
        public const string StatusUncompleteCircularColoredImage = "status.uncomplete.circular.colored.img";
    }
}
