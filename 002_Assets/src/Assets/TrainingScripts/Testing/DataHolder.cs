/*
 * Holds six nine-slot integer arrays, one per skill, created with fixed starting values.
 */
using UnityEngine;

public class DataHolder {
    public int[] contact;
    public int[] placement;
    public int[] accuracy;
    public int[] swing;
    public int[] catching;
    public int[] throwing;

    /// <summary>
    /// Every slot is set explicitly, and all are 0 except the first slot of accuracy (1), swing (2)
    /// and catching (3). New int arrays already start at 0, so only those three assignments change
    /// anything.
    /// </summary>
    public DataHolder()
    {
        // Each array has nine slots, so valid indexes run from 0 to 8.
        this.contact = new int[9];

        this.contact[0] = 0;
        this.contact[1] = 0;
        this.contact[2] = 0;
        this.contact[3] = 0;
        this.contact[4] = 0;
        this.contact[5] = 0;
        this.contact[6] = 0;
        this.contact[7] = 0;
        this.contact[8] = 0;

        this.placement = new int[9];

        this.placement[0] = 0;
        this.placement[1] = 0;
        this.placement[2] = 0;
        this.placement[3] = 0;
        this.placement[4] = 0;
        this.placement[5] = 0;
        this.placement[6] = 0;
        this.placement[7] = 0;
        this.placement[8] = 0;

        this.accuracy = new int[9];

        this.accuracy[0] = 1;
        this.accuracy[1] = 0;
        this.accuracy[2] = 0;
        this.accuracy[3] = 0;
        this.accuracy[4] = 0;
        this.accuracy[5] = 0;
        this.accuracy[6] = 0;
        this.accuracy[7] = 0;
        this.accuracy[8] = 0;

        this.swing = new int[9];

        this.swing[0] = 2;
        this.swing[1] = 0;
        this.swing[2] = 0;
        this.swing[3] = 0;
        this.swing[4] = 0;
        this.swing[5] = 0;
        this.swing[6] = 0;
        this.swing[7] = 0;
        this.swing[8] = 0;

        this.catching = new int[9];

        this.catching[0] = 3;
        this.catching[1] = 0;
        this.catching[2] = 0;
        this.catching[3] = 0;
        this.catching[4] = 0;
        this.catching[5] = 0;
        this.catching[6] = 0;
        this.catching[7] = 0;
        this.catching[8] = 0;

        this.throwing = new int[9];

        this.throwing[0] = 0;
        this.throwing[1] = 0;
        this.throwing[2] = 0;
        this.throwing[3] = 0;
        this.throwing[4] = 0;
        this.throwing[5] = 0;
        this.throwing[6] = 0;
        this.throwing[7] = 0;
        this.throwing[8] = 0;
    }
}
