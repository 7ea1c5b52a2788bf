/*
 * Holds road-sign captions as public string fields, one per sign, with the same field names in the
 * same order as Lang_english. Only the first two fields carry Devanagari text; the remaining
 * initializers are English and match Lang_english's literals. Unity serializes public string
 * fields, so text saved on a scene or prefab instance overrides these initializers. Editing a
 * literal here changes only newly added components or fields reset in the Inspector. Start and
 * Update have empty bodies, so the class only stores values.
 */
using UnityEngine;
using UnityEngine.UI;

public class Lang_Hindi : MonoBehaviour
{

    /// <summary>
    /// The literal begins with a space, unlike Ahead_only in Lang_english, so exact string
    /// comparisons or layout that depend on this text see one extra character.
    /// </summary>
    public string Ahead_only = " केवल आगे की ओर";
    /// <summary>
    /// Last field whose default is not English; every field below repeats the Lang_english literal
    /// character for character, so switching between the two components changes only these first
    /// two captions unless the Inspector holds other values.
    /// </summary>
    public string Temporary_go_sign = "अस्थायी जाओ संकेत";
    public string Turn_Left_ahead = "Turn Left ahead";
    public string Turn_Right_ahead = "Turn Right ahead";
    public string Pass_either_side = "Pass either side";
    public string Keep_left = "Keep left";
    public string Keep_right = "Keep right";
    public string No_bullock_carts = "No bullock carts";
    public string No_entry = "No entry";
    public string No_use_of_horn = "No use of horn";
    public string No_overtaking = "No overtaking";
    public string No_parking = "No parking";
    public string No_trucks = "No trucks";
    public string No_left_turn = "No left turn";
    public string No_right_turn = "No right turn";
    public string No_U_turns = "No U turns";
    public string No_pedestrians = "No pedestrians";
    public string No_stopping = "No stopping";
    public string One_way_traffic = "One way traffic";
    public string Small_roundabout = "Small roundabout";
    public string No_passing_without_stopping = "No passing without stopping";
    public string End_of_speed_restriction = "End of speed restriction";
    /// <summary>
    /// Holds only the words; the string carries no speed figure.
    /// </summary>
    public string Maximum_speed = "Maximum speed";
    public string Restriction_ends = "Restriction ends";
    public string Stop_and_give_way = "Stop and give way";
    public string Turn_left = "Turn left";
    public string Turn_right = "Turn right";
    public string Axle_weight_limit = "Axle weight limit";
    public string No_vehicles_over_length_shown = "No vehicles over length shown";
    public string No_vehicles_over_maximum_gross_weight_shown = "No vehicles over maximum gross weight shown";
    public string No_vehicles_over_width_shown = "No vehicles over width shown";
    public string Breakdown_service = "Breakdown service";
    public string Bus_stop = "Bus stop";
    public string Filling_station = "Filling station";
    public string First_aid_post = "First-aid post";
    public string Hospital = "Hospital";
    public string No_through_road = "No through road";
    public string One_way_road = "One way road";
    /// <summary>
    /// The trailing space is part of the value, so trimming it changes the string that any exact
    /// comparison sees.
    /// </summary>
    public string Overnight_accommodation = "Overnight accommodation ";
    public string Overtaking_station = "Overtaking station";
    public string Restaurants = "Restaurants";
    public string Recommended_route_for_cyclists = "Recommended route for cyclists";
    public string Pedestrian_crossing = "Pedestrian crossing";
    public string Parking_place = "Parking place";
    public string Picnic_site = "Picnic site";
    public string Refreshments = "Refreshments";
    public string Recommend_route_for_pedestrians_and_cyclists = "Recommend route for pedestrians and cyclists";
    public string Recommend_route_for_pedestrians = "Recommend route for pedestrians";
    public string Telephone = "Telephone";
    public string Two_way_traffic_straight_ahead = "Two-way traffic straight ahead";
    public string Low_flying_aircraft = "Low flying aircraft";
    public string Narrow_bridge = "Narrow bridge";
    public string Uneven_road = "Uneven road";
    public string Checkpost = "Checkpost";
    public string Children = "Children";
    public string Road_narrow_on_both_sides = "Road narrow on both sides";
    public string Road_narrow_on_the_left = "Road narrow on the left";
    public string Road_narrow_on_the_right = "Road narrow on the right";
    /// <summary>
    /// Kept under this exact name and text; renaming a public field drops its serialized value on
    /// existing instances unless FormerlySerializedAs is added.
    /// </summary>
    public string Other_fanger = "Other fanger";
    public string Diversion = "Diversion";
    public string Cattle_Domestic_animals = "Cattle(Domestic animals)";
    public string Double_bend_first_left = "Double bend first left";
    public string Double_bend_first_right = "Double bend first right";
    public string Steep_hill_downwards = "Steep hill downwards";
    /// <summary>
    /// Two spaces sit between Major and road, and the text renders with that wider gap.
    /// </summary>
    public string Major_road_ahead = "Major  road ahead";
    public string Traffic_merges_from_left = "Traffic merges from left";
    public string Traffic_merges_from_right = "Traffic merges from right";
    public string Cross_roads = "Cross roads";
    public string Falling_rocks = "Falling rocks";
    public string Bend_to_the_left = "Bend to the left";
    public string Loose_chippings = "Loose chippings";
    public string Road_works = "Road works";
    /// <summary>
    /// The parenthesised qualifiers sit directly against the preceding word with no space, the same
    /// as in Lang_english.
    /// </summary>
    public string Dangerous_obstruction_central = "Dangerous obstruction(central)";
    public string Dangerous_obstruction_verges = "Dangerous obstruction(verges)";
    public string Pedestrians_in_road_ahead = "Pedestrians in road ahead";
    public string Dangerous_dip = "Dangerous dip";
    public string Railway_level_crossing_with_gate_or_barrier = "Railway level crossing with gate or barrier";
    public string Railway_level_crossing_without_gear_or_barrier = "Railway level crossing without gear or barrier";
    public string Road_hump = "Road hump";
    public string Bend_to_the_right = "Bend to the right";
    public string River_bank = "River bank";
    public string Roundabout = "Roundabout";
    public string Sharp_bend_to_the_left = "Sharp bend to the left";
    public string T_junction = "T junction";
    public string Hairpin_bend_to_the_right = "Hairpin bend to the right";
    public string Sharp_bend_to_the_right = "Sharp bend to the right";
    public string Hairpin_bend_to_the_left = "Hairpin bend to the left";
    public string Side_road_left = "Side road left";
    public string Side_road_right = "Side road right";
    public string Staggered_junction = "Staggered junction";
    public string Two_way_traffic_crosses_one_way_road = "Two-way traffic crosses one way road";
    public string Slippery_road = "Slippery road";
    /// <summary>
    /// This field name runs right and temporary together, while the neighbour below keeps an
    /// underscore; code that reads these fields must use each name exactly as spelled.
    /// </summary>
    public string Sharp_bend_righttemporary = "Sharp bend right(temporary)";
    public string Sharp_bend_left_temporary = "Sharp bend left(temporary)";
    public string Traffic_signals = "Traffic signals";
    public string Dual_carriageway_ends = "Dual carriageway ends";
    public string Steep_hill_upwards = "Steep hill upwards";
    public string Height_limit_ahead = "Height limit ahead";
    public string Wild_animals = "Wild animals";
    

    /// <summary>
    /// Empty MonoBehaviour messages; the component does no work at runtime.
    /// </summary>
    void Start()
    {

    }

    void Update()
    {

    }
}
