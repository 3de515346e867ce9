/*
 * Supplies the display text for several blast screen areas: diagram panel features and contour
 * settings, hole label modes, rock-volume hole depth methods, other-file attachments and customer
 * info. The nested static classes mirror those screen areas. Each base property calls
 * ResolveTranslation with a key string and a new TranslationItem carrying AppType.EBR,
 * Language.English and the English wording, and returns what that call gives back. Each companion
 * ...WithColon property reads its base property and appends one colon, so both forms go through
 * the same lookup. Nothing here caches a value: every read builds a new TranslationItem and makes
 * a new ResolveTranslation call, so the code keeps no shared state and needs no call order.
 */
namespace DALDARA.EBR.Localization.Static
{
	public static partial class Strings
	{
        public static partial class Blast
        {
            public static partial class Screens
            {
                public static partial class Layout
                {
                    public static partial class Diagram
                    {
                        public static partial class Panels
                        {
							public static partial class Features
							{
								/// <summary>
								/// Reads ToggleSurfaceDelayLabels on every access and appends ':'
								/// to it. With the English text the result is "Show or hide labels
								/// for the surface delays.:". The colon lands after the period
								/// because nothing trims the translation first. If the lookup
								/// returned null, C# string concatenation would treat it as empty
								/// and the result would be ":" alone.
								/// </summary>
								public static string ToggleSurfaceDelayLabelsWithColon
								{
									// Concatenates the current translation rather than storing it,
									// so a change in what ResolveTranslation returns shows up in
									// both the plain and the colon form on the next read.
									get { return ToggleSurfaceDelayLabels + ":"; }
								}
								public static string ToggleSurfaceDelayLabels
								{
									// The key "ToggleSurfaceDelayLabels" matches the property
									// name, and every base property in this file follows that
									// pattern. Renaming a property without its key, or the other
									// way round, puts the two out of step. ResolveTanslation is
									// found by name lookup through the enclosing classes, which is
									// why it needs no qualifier here.
									get { return ResolveTranslation("ToggleSurfaceDelayLabels", new TranslationItem { AppType = AppType.EBR, Value = "Show or hide labels for the surface delays.", Culture = Language.English }); }
								}
								public static string ShowBranchLabelsWithColon
								{
									get { return ShowBranchLabels + ":"; }
								}
								/// <summary>
								/// Holds a short title-case caption. ToggleBranchLabels below holds
								/// the full sentence that explains the same setting, and the
								/// ShowProgrammingPaths, ShowSurfaceDelays and
								/// ShowProgrammingPathArrows pairs are built the same way.
								/// </summary>
								public static string ShowBranchLabels
								{
									get { return ResolveTranslation("ShowBranchLabels", new TranslationItem { AppType = AppType.EBR, Value = "Show Branch Labels", Culture = Language.English }); }
								}
								public static string ToggleBranchLabelsWithColon
								{
									get { return ToggleBranchLabels + ":"; }
								}
								public static string ToggleBranchLabels
								{
									// The English wording describes labels that show branch
									// numbers. That differs from the surface-delay labels above,
									// so the two toggles must not share a key even though their
									// sentences look alike.
									get { return ResolveTranslation("ToggleBranchLabels", new TranslationItem { AppType = AppType.EBR, Value = "Show or hide labels showing the branch number.", Culture = Language.English }); }
								}
								public static string ProgrammingPathSettingsWithColon
								{
									get { return ProgrammingPathSettings + ":"; }
								}
								/// <summary>
								/// The key "ProgrammingPathSettings" differs from its English text
								/// "Programming Paths". Searching the translations by visible text
								/// will therefore not find this key, and ShowProgrammingPaths,
								/// whose key is different, carries the longer "Show Programming
								/// Paths".
								/// </summary>
								public static string ProgrammingPathSettings
								{
									get { return ResolveTranslation("ProgrammingPathSettings", new TranslationItem { AppType = AppType.EBR, Value = "Programming Paths", Culture = Language.English }); }
								}
								public static string ShowProgrammingPathsWithColon
								{
									get { return ShowProgrammingPaths + ":"; }
								}
								public static string ShowProgrammingPaths
								{
									get { return ResolveTranslation("ShowProgrammingPaths", new TranslationItem { AppType = AppType.EBR, Value = "Show Programming Paths", Culture = Language.English }); }
								}
								public static string ToggleProgrammingPathsWithColon
								{
									get { return ToggleProgrammingPaths + ":"; }
								}
								public static string ToggleProgrammingPaths
								{
									// A sentence for a toggle. ToggleProgrammingPathsWithColon
									// turns it into "Show or hide programming paths.:" with the
									// English text.
									get { return ResolveTranslation("ToggleProgrammingPaths", new TranslationItem { AppType = AppType.EBR, Value = "Show or hide programming paths.", Culture = Language.English }); }
								}
								public static string ShowSurfaceDelaysWithColon
								{
									get { return ShowSurfaceDelays + ":"; }
								}
								public static string ShowSurfaceDelays
								{
									get { return ResolveTranslation("ShowSurfaceDelays", new TranslationItem { AppType = AppType.EBR, Value = "Show Surface Delays", Culture = Language.English }); }
								}
								public static string ToggleSurfaceDelaysWithColon
								{
									get { return ToggleSurfaceDelays + ":"; }
								}
								public static string ToggleSurfaceDelays
								{
									// The surface-delay toggle text. It is separate from
									// ToggleSurfaceDelayLabels, which covers the delay labels and
									// not the delays themselves.
									get { return ResolveTranslation("ToggleSurfaceDelays", new TranslationItem { AppType = AppType.EBR, Value = "Show or hide surface delays.", Culture = Language.English }); }
								}
								public static string TitleWithColon
								{
									get { return Title + ":"; }
								}
								/// <summary>
								/// Passes the bare key "Title", the same key string that
								/// Contours.Title passes. In this file the two calls differ only in
								/// the English Value inside their TranslationItem ("Features" here,
								/// "Contours" there).
								/// </summary>
								public static string Title
								{
									get { return ResolveTranslation("Title", new TranslationItem { AppType = AppType.EBR, Value = "Features", Culture = Language.English }); }
								}
								public static string LineSizeWithColon
								{
									get { return LineSize + ":"; }
								}
								/// <summary>
								/// A short caption. LineSizeWithColon gives "Line Size:" and
								/// PathSizeWithColon gives "Path Size:" in English; the two are
								/// separate keys, so each can be translated on its own.
								/// </summary>
								public static string LineSize
								{
									get { return ResolveTranslation("LineSize", new TranslationItem { AppType = AppType.EBR, Value = "Line Size", Culture = Language.English }); }
								}
								public static string ToggleProgrammingPathArrowsWithColon
								{
									get { return ToggleProgrammingPathArrows + ":"; }
								}
								public static string ToggleProgrammingPathArrows
								{
									// Explains the arrow-head toggle. Its caption counterpart
									// ShowProgrammingPathArrows uses the longer key name, and its
									// English wording ("Show Arrows on Programming Paths") does
									// not repeat the key word for word.
									get { return ResolveTranslation("ToggleProgrammingPathArrows", new TranslationItem { AppType = AppType.EBR, Value = "Show or hide arrow heads on the programming paths.", Culture = Language.English }); }
								}
								public static string ShowProgrammingPathArrowsWithColon
								{
									get { return ShowProgrammingPathArrows + ":"; }
								}
								public static string ShowProgrammingPathArrows
								{
									get { return ResolveTranslation("ShowProgrammingPathArrows", new TranslationItem { AppType = AppType.EBR, Value = "Show Arrows on Programming Paths", Culture = Language.English }); }
								}
								public static string PathSizeWithColon
								{
									get { return PathSize + ":"; }
								}
								public static string PathSize
								{
									get { return ResolveTranslation("PathSize", new TranslationItem { AppType = AppType.EBR, Value = "Path Size", Culture = Language.English }); }
								}
							}
							/// <summary>
							/// Not declared partial, unlike Features and the classes around it.
							/// Every Contours string must therefore be declared in this one class
							/// body, and adding members elsewhere would first need the partial
							/// modifier here.
							/// </summary>
							public static class Contours
							{
								public static string TitleWithColon
								{
									get { return Title + ":"; }
								}
								public static string Title
								{
									// Reuses the key "Title" from Features.Title with "Contours"
									// as its English Value.
									get { return ResolveTranslation("Title", new TranslationItem { AppType = AppType.EBR, Value = "Contours", Culture = Language.English }); }
								}
								public static string TooltipWithColon
								{
									get { return Tooltip + ":"; }
								}
								public static string Tooltip
								{
									// Passes the key "Tooltip", which HoleLabelModes.Tooltip also
									// passes. The English Values differ: this one is about contour
									// lines, that one about hole labels.
									get { return ResolveTranslation("Tooltip", new TranslationItem { AppType = AppType.EBR, Value = "Show or hide contour lines.", Culture = Language.English }); }
								}
								public static string ExpandToolTipWithColon
								{
									get { return ExpandToolTip + ":"; }
								}
								public static string ExpandToolTip
								{
									// The key keeps the "ToolTip" casing of the property name,
									// unlike the "Tooltip" spelling used by the neighbouring
									// properties. A search for this key has to use that exact
									// spelling.
									get { return ResolveTranslation("ExpandToolTip", new TranslationItem { AppType = AppType.EBR, Value = "Show or hide the contour line settings.", Culture = Language.English }); }
								}
								public static string ContourLinesWithColon
								{
									get { return ContourLines + ":"; }
								}
								public static string ContourLines
								{
									// "Contour Lines" is a caption distinct from Title
									// ("Contours"). The two are separate keys, so a translation
									// may word them differently.
									get { return ResolveTranslation("ContourLines", new TranslationItem { AppType = AppType.EBR, Value = "Contour Lines", Culture = Language.English }); }
								}
								public static string ToggleWithColon
								{
									get { return Toggle + ":"; }
								}
								public static string Toggle
								{
									// Worded for a single contour line ("this contour line").
									// Tooltip above covers showing or hiding the contour lines as
									// a whole.
									get { return ResolveTranslation("Toggle", new TranslationItem { AppType = AppType.EBR, Value = "Show or hide this contour line.", Culture = Language.English }); }
								}
								public static string RemoveWithColon
								{
									get { return Remove + ":"; }
								}
								public static string Remove
								{
									// Remove and Add form a pair of per-contour actions. In
									// English, RemoveWithColon reads "Remove this timing
									// contour.:" and AddWithColon reads "Add a new timing
									// contour.:".
									get { return ResolveTranslation("Remove", new TranslationItem { AppType = AppType.EBR, Value = "Remove this timing contour.", Culture = Language.English }); }
								}
								public static string AddWithColon
								{
									get { return Add + ":"; }
								}
								public static string Add
								{
									get { return ResolveTranslation("Add", new TranslationItem { AppType = AppType.EBR, Value = "Add a new timing contour.", Culture = Language.English }); }
								}
								public static string RegenerateForDifferentIntervalWithColon
								{
									get { return RegenerateForDifferentInterval + ":"; }
								}
								public static string RegenerateForDifferentInterval
								{
									// Worded as an action that rebuilds contours with a new
									// interval. Interval, Regenerate and RegenerateTooltip below
									// carry the field caption, button caption and button
									// explanation for the same step.
									get { return ResolveTranslation("RegenerateForDifferentInterval", new TranslationItem { AppType = AppType.EBR, Value = "Regenerate using a different interval.", Culture = Language.English }); }
								}
								public static string ShowLabelsWithColon
								{
									get { return ShowLabels + ":"; }
								}
								public static string ShowLabels
								{
									// Caption and sentence pair with ShowLabelsTooltip. The key
									// "ShowLabels" is shorter than the English "Show Contour
									// Labels".
									get { return ResolveTranslation("ShowLabels", new TranslationItem { AppType = AppType.EBR, Value = "Show Contour Labels", Culture = Language.English }); }
								}
								public static string ShowLabelsTooltipWithColon
								{
									get { return ShowLabelsTooltip + ":"; }
								}
								public static string ShowLabelsTooltip
								{
									get { return ResolveTranslation("ShowLabelsTooltip", new TranslationItem { AppType = AppType.EBR, Value = "Show or hide contour line labels.", Culture = Language.English }); }
								}
								public static string ShowVectorsWithColon
								{
									get { return ShowVectors + ":"; }
								}
								public static string ShowVectors
								{
									get { return ResolveTranslation("ShowVectors", new TranslationItem { AppType = AppType.EBR, Value = "Show Movement Vectors", Culture = Language.English }); }
								}
								public static string ShowVectorsTooltipWithColon
								{
									get { return ShowVectorsTooltip + ":"; }
								}
								public static string ShowVectorsTooltip
								{
									// The English Value reads "this movement vectors" as written.
									// Because the key is separate from ShowVectors, the caption
									// "Show Movement Vectors" is unaffected by this text.
									get { return ResolveTranslation("ShowVectorsTooltip", new TranslationItem { AppType = AppType.EBR, Value = "Show or hide this movement vectors.", Culture = Language.English }); }
								}
								public static string ThicknessWithColon
								{
									get { return Thickness + ":"; }
								}
								public static string Thickness
								{
									// The key "Thickness" maps to "Line Thickness". LabelScale and
									// VectorScale below follow the same caption pattern for the
									// other contour display settings.
									get { return ResolveTranslation("Thickness", new TranslationItem { AppType = AppType.EBR, Value = "Line Thickness", Culture = Language.English }); }
								}
								public static string LabelScaleWithColon
								{
									get { return LabelScale + ":"; }
								}
								public static string LabelScale
								{
									get { return ResolveTranslation("LabelScale", new TranslationItem { AppType = AppType.EBR, Value = "Label Scale", Culture = Language.English }); }
								}
								public static string VectorScaleWithColon
								{
									get { return VectorScale + ":"; }
								}
								public static string VectorScale
								{
									get { return ResolveTranslation("VectorScale", new TranslationItem { AppType = AppType.EBR, Value = "Vector Scale", Culture = Language.English }); }
								}
								public static string ClickRedrawWithColon
								{
									get { return ClickRedraw + ":"; }
								}
								public static string ClickRedraw
								{
									// The escaped quotes put literal double quotes around the word
									// Redraw, giving: Click "Redraw" to apply changes. That quoted
									// word matches the English Value of Redraw below; if Redraw is
									// translated, this sentence needs its own matching
									// translation.
									get { return ResolveTranslation("ClickRedraw", new TranslationItem { AppType = AppType.EBR, Value = "Click \"Redraw\" to apply changes.", Culture = Language.English }); }
								}
								public static string RedrawWithColon
								{
									get { return Redraw + ":"; }
								}
								public static string Redraw
								{
									// A button caption. RedrawTooltip explains it, and
									// CancelChanges gives the text for the alternative of dropping
									// the edits.
									get { return ResolveTranslation("Redraw", new TranslationItem { AppType = AppType.EBR, Value = "Redraw", Culture = Language.English }); }
								}
								public static string RedrawTooltipWithColon
								{
									get { return RedrawTooltip + ":"; }
								}
								public static string RedrawTooltip
								{
									get { return ResolveTranslation("RedrawTooltip", new TranslationItem { AppType = AppType.EBR, Value = "Redraw contour lines using the specified settings.", Culture = Language.English }); }
								}
								public static string CancelChangesWithColon
								{
									get { return CancelChanges + ":"; }
								}
								public static string CancelChanges
								{
									get { return ResolveTranslation("CancelChanges", new TranslationItem { AppType = AppType.EBR, Value = "Cancel changes.", Culture = Language.English }); }
								}
								public static string StartTimeWithColon
								{
									get { return StartTime + ":"; }
								}
								public static string StartTime
								{
									// Field captions for the contour generation settings.
									// ContourStartTimeOutOfRange and ContourIntervalMustBePositive
									// further down carry the messages about these same two values.
									get { return ResolveTranslation("StartTime", new TranslationItem { AppType = AppType.EBR, Value = "Start Time", Culture = Language.English }); }
								}
								public static string IntervalWithColon
								{
									get { return Interval + ":"; }
								}
								public static string Interval
								{
									get { return ResolveTranslation("Interval", new TranslationItem { AppType = AppType.EBR, Value = "Interval", Culture = Language.English }); }
								}
								public static string RegenerateWithColon
								{
									get { return Regenerate + ":"; }
								}
								public static string Regenerate
								{
									get { return ResolveTranslation("Regenerate", new TranslationItem { AppType = AppType.EBR, Value = "Regenerate", Culture = Language.English }); }
								}
								public static string RegenerateTooltipWithColon
								{
									get { return RegenerateTooltip + ":"; }
								}
								public static string RegenerateTooltip
								{
									get { return ResolveTranslation("RegenerateTooltip", new TranslationItem { AppType = AppType.EBR, Value = "Accept changes and regenerate the timing contours.", Culture = Language.English }); }
								}
								public static string IntervalMessageWithColon
								{
									// Appends ':' after the whole template, placeholder included.
									// string.Format(IntervalMessageWithColon, 10) gives "Contours
									// generated with a 10ms interval.:" in English, because the
									// colon is added before formatting and is not part of the
									// placeholder.
									get { return IntervalMessage + ":"; }
								}
								public static string IntervalMessage
								{
									// The English text contains the composite-format placeholder
									// {0}, so callers are expected to pass it through
									// string.Format. For example, string.Format(IntervalMessage,
									// 25) gives "Contours generated with a 25ms interval.". A
									// translation that drops {0} makes Format ignore the value. A
									// translation with unmatched braces makes string.Format throw
									// FormatException.
									get { return ResolveTranslation("IntervalMessage", new TranslationItem { AppType = AppType.EBR, Value = "Contours generated with a {0}ms interval.", Culture = Language.English }); }
								}
								public static string ContourIntervalMustBePositiveWithColon
								{
									get { return ContourIntervalMustBePositive + ":"; }
								}
								public static string ContourIntervalMustBePositive
								{
									// The wording states the rule that the interval must be
									// greater than zero. This property only supplies the text and
									// does not check the value itself.
									get { return ResolveTranslation("ContourIntervalMustBePositive", new TranslationItem { AppType = AppType.EBR, Value = "Contour generation interval must be positive.", Culture = Language.English }); }
								}
								public static string ContourStartTimeOutOfRangeWithColon
								{
									get { return ContourStartTimeOutOfRange + ":"; }
								}
								public static string ContourStartTimeOutOfRange
								{
									// The wording states the rule that the start time lies between
									// the minimum and maximum hole firing times. As with the
									// interval message, the check itself happens wherever this
									// text is used, not here.
									get { return ResolveTranslation("ContourStartTimeOutOfRange", new TranslationItem { AppType = AppType.EBR, Value = "Contour generation start time must be between the min hole firing time and the maximum hole firing time.", Culture = Language.English }); }
								}
								public static string DrawingWithColon
								{
									get { return Drawing + ":"; }
								}
								public static string Drawing
								{
									// The English text ends in three literal dots, so
									// DrawingWithColon yields "Drawing Contour Lines...:".
									get { return ResolveTranslation("Drawing", new TranslationItem { AppType = AppType.EBR, Value = "Drawing Contour Lines...", Culture = Language.English }); }
								}
								public static string ErrorCalculatingTitleWithColon
								{
									get { return ErrorCalculatingTitle + ":"; }
								}
								public static string ErrorCalculatingTitle
								{
									// A title for the contour calculation error.
									// ErrorCalculatingMessage holds the body sentence, so a dialog
									// can show the two separately.
									get { return ResolveTranslation("ErrorCalculatingTitle", new TranslationItem { AppType = AppType.EBR, Value = "Calculating Contour Lines", Culture = Language.English }); }
								}
								public static string ErrorCalculatingMessageWithColon
								{
									get { return ErrorCalculatingMessage + ":"; }
								}
								public static string ErrorCalculatingMessage
								{
									get { return ResolveTranslation("ErrorCalculatingMessage", new TranslationItem { AppType = AppType.EBR, Value = "An error occurred while calculating contour lines.", Culture = Language.English }); }
								}
								public static string NoHolesTimedWithColon
								{
									get { return NoHolesTimed + ":"; }
								}
								public static string NoHolesTimed
								{
									// Explains the case where contours cannot be calculated
									// because no hole has timing. Its key differs from the
									// ErrorCalculating pair, so it can be translated on its own.
									get { return ResolveTranslation("NoHolesTimed", new TranslationItem { AppType = AppType.EBR, Value = "Cannot calculate contour lines because none of the holes have timing assigned.", Culture = Language.English }); }
								}
								public static string ScreenshotTooltipWithColon
								{
									get { return ScreenshotTooltip + ":"; }
								}
								public static string ScreenshotTooltip
								{
									// Hover text for the screenshot action. The next four
									// properties carry the overwrite prompt, the attachment
									// comment and the success and error outcomes of that action.
									get { return ResolveTranslation("ScreenshotTooltip", new TranslationItem { AppType = AppType.EBR, Value = "Capture screenshot of contours", Culture = Language.English }); }
								}
								public static string OverwriteScreenshotTitleWithColon
								{
									get { return OverwriteScreenshotTitle + ":"; }
								}
								public static string OverwriteScreenshotTitle
								{
									get { return ResolveTranslation("OverwriteScreenshotTitle", new TranslationItem { AppType = AppType.EBR, Value = "Overwrite Timing Contour Screenshot", Culture = Language.English }); }
								}
								public static string OverwriteScreenshotMessageWithColon
								{
									get { return OverwriteScreenshotMessage + ":"; }
								}
								public static string OverwriteScreenshotMessage
								{
									// The embedded \r\n\r\n is a carriage return and line feed
									// written twice, which leaves a blank line between the
									// statement and the question.
									// OverwriteScreenshotMessageWithColon places its colon after
									// the question mark: "...overwrite it?:".
									get { return ResolveTranslation("OverwriteScreenshotMessage", new TranslationItem { AppType = AppType.EBR, Value = "A timing contour screenshot has already been attached to this blast.\r\n\r\nWould you like to continue and overwrite it?", Culture = Language.English }); }
								}
								public static string ScreenshotAttachmentCommentWithColon
								{
									get { return ScreenshotAttachmentComment + ":"; }
								}
								public static string ScreenshotAttachmentComment
								{
									// English text used as the comment on the screenshot
									// attachment. Whatever language ResolveTranslation returns is
									// what gets written as that comment.
									get { return ResolveTranslation("ScreenshotAttachmentComment", new TranslationItem { AppType = AppType.EBR, Value = "Timing Contours Screenshot", Culture = Language.English }); }
								}
								public static string ScreenshotSuccessMessageWithColon
								{
									get { return ScreenshotSuccessMessage + ":"; }
								}
								public static string ScreenshotSuccessMessage
								{
									// Success and error outcomes of the screenshot. Each has its
									// own key, so they can be translated independently.
									get { return ResolveTranslation("ScreenshotSuccessMessage", new TranslationItem { AppType = AppType.EBR, Value = "Screenshot was attached successfully.", Culture = Language.English }); }
								}
								public static string ScreenshotErrorMessageWithColon
								{
									get { return ScreenshotErrorMessage + ":"; }
								}
								public static string ScreenshotErrorMessage
								{
									get { return ResolveTranslation("ScreenshotErrorMessage", new TranslationItem { AppType = AppType.EBR, Value = "An error occurred while taking the screenshot.", Culture = Language.English }); }
								}
							}
							/// <summary>
							/// Non-partial like Contours. It holds only the Tooltip pair, whose key
							/// string "Tooltip" is shared with Contours.Tooltip.
							/// </summary>
							public static class HoleLabelModes
							{
								public static string TooltipWithColon
								{
									get { return Tooltip + ":"; }
								}
								public static string Tooltip
								{
									// English text for the control that changes which hole labels
									// the diagram shows.
									get { return ResolveTranslation("Tooltip", new TranslationItem { AppType = AppType.EBR, Value = "Change the hole labels shown on the diagram.", Culture = Language.English }); }
								}
							}
                        }
                    }

                    /// <summary>
                    /// Nested in Layout beside Diagram and not declared partial, so RockVolume is
                    /// its only member. Further Production strings have to be added inside this
                    /// body.
                    /// </summary>
                    public static class Production
                    {
                        public static class RockVolume
                        {
                            /// <summary>
                            /// Each property names one choice of hole depth method for rock volume.
                            /// The key equals the property name, for example "DeepestHoleLoad" maps
                            /// to "Deepest Hole Load".
                            /// </summary>
                            public static class HoleDepthMethods
                            {
                                public static string WeightedAverageWithColon
                                {
                                    get { return WeightedAverage + ":"; }
                                }
                                public static string WeightedAverage
                                {
                                    // WeightedAverageWithColon gives "Weighted Average:" in
                                    // English. The same colon rule applies to the four options
                                    // below.
                                    get { return ResolveTranslation("WeightedAverage", new TranslationItem { AppType = AppType.EBR, Value = "Weighted Average", Culture = Language.English }); }
                                }
                            
                                public static string DeepestHoleLoadWithColon
                                {
                                    get { return DeepestHoleLoad + ":"; }
                                }
                                public static string DeepestHoleLoad
                                {
                                    get { return ResolveTranslation("DeepestHoleLoad", new TranslationItem { AppType = AppType.EBR, Value = "Deepest Hole Load", Culture = Language.English }); }
                                }
                            
                                public static string FirstHoleLoadWithColon
                                {
                                    get { return FirstHoleLoad + ":"; }
                                }
                                public static string FirstHoleLoad
                                {
                                    get { return ResolveTranslation("FirstHoleLoad", new TranslationItem { AppType = AppType.EBR, Value = "First Hole Load", Culture = Language.English }); }
                                }
                            
                                public static string SpecifiedWithColon
                                {
                                    get { return Specified + ":"; }
                                }
                                public static string Specified
                                {
                                    // "Specified" and "MultiplePatterns" are separate keys. Their
                                    // translations are independent of the three load-based options
                                    // above them.
                                    get { return ResolveTranslation("Specified", new TranslationItem { AppType = AppType.EBR, Value = "Specified", Culture = Language.English }); }
                                }
                            
                                public static string MultiplePatternsWithColon
                                {
                                    get { return MultiplePatterns + ":"; }
                                }
                                public static string MultiplePatterns
                                {
                                    get { return ResolveTranslation("MultiplePatterns", new TranslationItem { AppType = AppType.EBR, Value = "Multiple Patterns", Culture = Language.English }); }
                                }
							}
                        }
                    }

                }
                /// <summary>
                /// Nested in Screens, so it is a sibling of Layout rather than part of it. Like
                /// Other inside it, it is not partial, so all its strings live here.
                /// </summary>
                public static class Attachments
                {
                    public static class Other
                    {
                        public static string HeaderWithColon
                        {
                            get { return Header + ":"; }
                        }
                        /// <summary>
                        /// The key "Header" maps to "Other Files". HeaderWithColon gives "Other
                        /// Files:".
                        /// </summary>
                        public static string Header
                        {
                            get { return ResolveTranslation("Header", new TranslationItem { AppType = AppType.EBR, Value = "Other Files", Culture = Language.English }); }
                        }

                        public static string PathWithColon
                        {
                            get { return Path + ":"; }
                        }
                        /// <summary>
                        /// Because a member named Path is declared inside Other, the simple name
                        /// Path anywhere in this class refers to this string property and not to
                        /// System.IO.Path. Code added here that needs the file-path helpers must
                        /// write System.IO.Path in full.
                        /// </summary>
                        public static string Path
                        {
                            get { return ResolveTranslation("Path", new TranslationItem { AppType = AppType.EBR, Value = "Path", Culture = Language.English }); }
                        }

                        /// <summary>
                        /// The blank line inside the block does not change the result: the getter
                        /// still returns FileDate followed by ':'.
                        /// </summary>
                        public static string FileDateWithColon
                        {
                            get { return FileDate + ":"; }

                        }
                        public static string FileDate
                        {
                            get { return ResolveTranslation("FileDate", new TranslationItem { AppType = AppType.EBR, Value = "File Date", Culture = Language.English }); }
                        }

                        public static string CommentWithColon
                        {
                            get { return Comment + ":"; }
                        }
                        public static string Comment
                        {
                            // The key "Comment" is the column caption for an attachment's comment.
                            // It is separate from Contours.ScreenshotAttachmentComment, which
                            // supplies the comment text itself.
                            get { return ResolveTranslation("Comment", new TranslationItem { AppType = AppType.EBR, Value = "Comment", Culture = Language.English }); }
                        }

                        public static string ExportTooltipWithColon
                        {
                            get { return ExportTooltip + ":"; }
                        }
                        public static string ExportTooltip
                        {
                            // Export and Remove are hover texts worded for a single file ("this
                            // file"). ViewThisFile below follows the same wording.
                            get { return ResolveTranslation("ExportTooltip", new TranslationItem { AppType = AppType.EBR, Value = "Export this file", Culture = Language.English }); }
                        }

                        public static string RemoveTooltipWithColon
                        {
                            get { return RemoveTooltip + ":"; }
                        }
                        public static string RemoveTooltip
                        {
                            get { return ResolveTranslation("RemoveTooltip", new TranslationItem { AppType = AppType.EBR, Value = "Remove this file", Culture = Language.English }); }
                        }

                        public static string AttachWithColon
                        {
                            get { return Attach + ":"; }
                        }
                        public static string Attach
                        {
                            // A short action caption. AttachWithColon gives "Attach:".
                            get { return ResolveTranslation("Attach", new TranslationItem { AppType = AppType.EBR, Value = "Attach", Culture = Language.English }); }
                        }

                        public static string ViewThisFileWithColon
                        {
                            get { return ViewThisFile + ":"; }
                        }
                        public static string ViewThisFile
                        {
                            get { return ResolveTranslation("ViewThisFile", new TranslationItem { AppType = AppType.EBR, Value = "View this file", Culture = Language.English }); }
                        }
                    }
                }
                public static partial class Overview
                {
                    public static partial class Customer
                    {
                        /// <summary>
                        /// Not declared partial, although it sits inside the partial Overview and
                        /// Customer classes. Its whole member set is therefore declared here, while
                        /// SiteLocation next to it is partial.
                        /// </summary>
                        public static class CustomerInfo
                        {
                            public static string ExistingWithColon
                            {
                                get { return Existing + ":"; }
                            }
                            public static string Existing
                            {
                                // Existing and Temporary are single-word captions under separate
                                // keys, so each can be translated on its own.
                                get { return ResolveTranslation("Existing", new TranslationItem { AppType = AppType.EBR, Value = "Existing", Culture = Language.English }); }
                            }

                            public static string TemporaryWithColon
                            {
                                get { return Temporary + ":"; }
                            }
                            public static string Temporary
                            {
                                get { return ResolveTranslation("Temporary", new TranslationItem { AppType = AppType.EBR, Value = "Temporary", Culture = Language.English }); }
                            }

                            public static string NumberWithColon
                            {
                                get { return Number + ":"; }
                            }
                            public static string Number
                            {
                                // The key "Number" maps to the abbreviated English "Cust. #".
                                // NumberWithColon therefore yields "Cust. #:", and
                                // PermitNumberWithColon similarly yields "Permit #:".
                                get { return ResolveTranslation("Number", new TranslationItem { AppType = AppType.EBR, Value = "Cust. #", Culture = Language.English }); }
                            }

                            public static string PitOrMineWithColon
                            {
                                get { return PitOrMine + ":"; }
                            }
                            public static string PitOrMine
                            {
                                // The slash is part of the English text. PitOrMineWithColon gives
                                // "Pit/Mine:", and InPitMine in SiteLocation carries the longer
                                // "In Pit/Mine".
                                get { return ResolveTranslation("PitOrMine", new TranslationItem { AppType = AppType.EBR, Value = "Pit/Mine", Culture = Language.English }); }
                            }

                            public static string FedLicenseWithColon
                            {
                                get { return FedLicense + ":"; }
                            }
                            public static string FedLicense
                            {
                                // Abbreviated English text ("Fed. License"). As elsewhere, the
                                // colon form appends ':' after the period, giving "Fed. License:".
                                get { return ResolveTranslation("FedLicense", new TranslationItem { AppType = AppType.EBR, Value = "Fed. License", Culture = Language.English }); }
                            }

                            public static string PermitNumberWithColon
                            {
                                get { return PermitNumber + ":"; }
                            }
                            public static string PermitNumber
                            {
                                get { return ResolveTranslation("PermitNumber", new TranslationItem { AppType = AppType.EBR, Value = "Permit #", Culture = Language.English }); }
                            }

                            public static string ReportNameWithColon
                            {
                                get { return ReportName + ":"; }
                            }
                            public static string ReportName
                            {
                                // ReportName and ProjectName are field captions. ReportInfo and
                                // ProjectInfo below hold captions for the surrounding info
                                // sections.
                                get { return ResolveTranslation("ReportName", new TranslationItem { AppType = AppType.EBR, Value = "Report Name", Culture = Language.English }); }
                            }

                            public static string ProjectNameWithColon
                            {
                                get { return ProjectName + ":"; }
                            }
                            public static string ProjectName
                            {
                                get { return ResolveTranslation("ProjectName", new TranslationItem { AppType = AppType.EBR, Value = "Project Name", Culture = Language.English }); }
                            }

                            public static string ReportInfoWithColon
                            {
                                get { return ReportInfo + ":"; }
                            }
                            public static string ReportInfo
                            {
                                get { return ResolveTranslation("ReportInfo", new TranslationItem { AppType = AppType.EBR, Value = "Report Info", Culture = Language.English }); }
                            }

                            public static string ProjectInfoWithColon
                            {
                                get { return ProjectInfo + ":"; }
                            }
                            public static string ProjectInfo
                            {
                                get { return ResolveTranslation("ProjectInfo", new TranslationItem { AppType = AppType.EBR, Value = "Project Info", Culture = Language.English }); }
                            }

                            public static string CustomerNameWithColon
                            {
                                get { return CustomerName + ":"; }
                            }
                            public static string CustomerName
                            {
                                // The key "CustomerName" maps to "Customer Name".
                                // CustomerNameWithColon gives "Customer Name:".
                                get { return ResolveTranslation("CustomerName", new TranslationItem { AppType = AppType.EBR, Value = "Customer Name", Culture = Language.English }); }
                            }
                        }

                        public static partial class SiteLocation
                        {
                            public static string InPitMineWithColon
                            {
                                get { return InPitMine + ":"; }
                            }
                            public static string InPitMine
                            {
                                // The key "InPitMine" maps to "In Pit/Mine". InPitMineWithColon
                                // gives "In Pit/Mine:".
                                get { return ResolveTranslation("InPitMine", new TranslationItem { AppType = AppType.EBR, Value = "In Pit/Mine", Culture = Language.English }); }
                            }

                            /// <summary>
                            /// Appends ':' to Permittee. Like every colon form here it makes no
                            /// lookup of its own, so its text always follows whatever Permittee
                            /// returns.
                            /// </summary>
                            public static string PermitteeWithColon
                            {
                                get { return Permittee + ":"; }
                            }
                        }
                    }
                }
            }
        }
    }
}
