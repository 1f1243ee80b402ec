/*
 * Declares the enums that name settings keys, the owners of those keys, and the kinds of output a
 * key may come from. Like the other enums, their values come from declaration order. Source is the
 * one exception: it gives its last member an explicit value.
 */
namespace IxteNor.CodeBuilder.SourceGenerators
{
    public enum KeyOwner
    {
        Conversion, Thumbnails, Scan
    };

    /// <summary>
    /// NetSettingsFile is CommandLine | NetSource, which is 1 | 2 = 3. A bit test such as (value
    /// &amp; Source.CommandLine) != 0 is therefore true for both CommandLine and NetSettingsFile.
    /// </summary>
    public enum Source
    {
        None, CommandLine, NetSource, NetSettingsFile = CommandLine | NetSource
    };

    /// <summary>
    /// Each member's ToString() returns its exact lowercase name. For example,
    /// KeyName.jpeg_image_quality gives "jpeg_image_quality". Numeric values run from license = 0
    /// in declaration order.
    /// </summary>
    public enum KeyName
    {
        license, license_name, license_number,
        cpu, zip, exe, skin, fullscreen, printing,
        preloader, menu, allowed_domain, restricted_domain, range, framerate,
        bgcolor, title, width, height, scale, screen_size,
        screen_size_width, screen_size_height, image_smooth,
        flash_version, audio_bitrate, video_bitrate,
        image_quality, jpeg_image_quality, gif_image_quality,
        export_audio, export_video, export_flash, external_audio,
        external_video, external_flash, rasterize_charts,
        smartart_processing, save_smartarts_as_png, video_player,
        shape_animations, transition_effects, loop_presentation,
        enable_hyperlinks, hyperlinks_target, advance_on_click,
        click_advance_type, enable_keyboard_navigation, auto_start,
        auto_step_advance, step_advance_time, settings_file,
        temp, xml, log, background_audio, background_audio_loop,
        verbose, event_handling, thumb_width, thumb_height,
        thumb_format, thumb_prefix, thumb_quality, thumb_range,
        scan_range, core_plugins, preserve_pres_info, slide_change_auto,
        slide_use_min_time, slide_min_time, export_slide_background,
        wm_enabled, wm_path, wm_alignment, wm_offsetx,
        wm_offsety, wm_transparency, wm_url, wm_target, pass,
        keys_file, preloader_name, resume_presentation_playback,
        start_time, end_time
    }
}
