<?xml version="1.0" encoding="UTF-8"?>
<core:CityModel xmlns:core="http://www.opengis.net/citygml/2.0" xmlns:bldg="http://www.opengis.net/citygml/building/2.0" xmlns:gml="http://www.opengis.net/gml">
	<core:cityObjectMember>
		<bldg:Building gml:id="FB_1">
			<bldg:boundedBy>
				<bldg:WallSurface gml:id="Wall_FB_1">
					<bldg:lod2MultiSurface>
						<gml:MultiSurface>
							<gml:surfaceMember>
								<gml:Polygon gml:id="Polygon_Wall_FB_1">
									<gml:exterior>
										<gml:LinearRing gml:id="LinearRing_Wall_FB_1">
											<gml:posList srsDimension="3">0 0 0 10 0 0 10 0 3 0 0 3 0 0 0</gml:posList>
										</gml:LinearRing>
									</gml:exterior>
								</gml:Polygon>
							</gml:surfaceMember>
						</gml:MultiSurface>
					</bldg:lod2MultiSurface>
				</bldg:WallSurface>
			</bldg:boundedBy>
			<bldg:boundedBy>
				<bldg:RoofSurface gml:id="Roof_FB_1">
					<bldg:lod2MultiSurface>
						<gml:MultiSurface>
							<gml:surfaceMember>
								<gml:Polygon gml:id="Polygon_Roof_FB_1">
									<gml:exterior>
										<gml:LinearRing gml:id="LinearRing_Roof_FB_1">
											<gml:posList srsDimension="3">0 0 3 10 0 3 10 10 3 0 10 3 0 0 3</gml:posList>
										</gml:LinearRing>
									</gml:exterior>
									<gml:interior>
										<gml:LinearRing gml:id="LinearRing_Roof_FB_1_Hole">
											<gml:posList srsDimension="3">3 3 3 3 6 3 6 6 3 6 3 3 3 3 3</gml:posList>
										</gml:LinearRing>
									</gml:interior>
								</gml:Polygon>
							</gml:surfaceMember>
						</gml:MultiSurface>
					</bldg:lod2MultiSurface>
				</bldg:RoofSurface>
			</bldg:boundedBy>
		</bldg:Building>
	</core:cityObjectMember>
</core:CityModel>
